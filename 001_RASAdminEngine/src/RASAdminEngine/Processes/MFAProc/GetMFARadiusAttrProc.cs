/*
 * Returns the RADIUS attribute list of one MFA object chosen by the inherited Get-MFA parameters.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.MFA;
using System.Management.Automation;
using System.Security.Authentication;

namespace RASAdminEngine.Processes.MFAProc
{
    public class GetMFARadiusAttrProcModel : GetMFAProcModel
    {

    }

    [SignalRCommand("Get", "MFARadiusAttr", typeof(GetMFARadiusAttrProc), typeof(GetMFARadiusAttrProcModel), APIVersion.v5)]
    public class GetMFARadiusAttrProc : GetListObjProc<GetMFARadiusAttrProcModel, Core.OutputModels.MFA.MFA>
    {

        public GetMFARadiusAttrProc(Context context) : base(context, RASObject.MFA)
        {

        }

        protected override object BeginProcess()
        {
            // The direct cast throws InvalidCastException when the lookup result is not a single
            // MFARadius object.
            var mfaRadius = (MFARadius)base.BeginProcess();
            return mfaRadius.AttributeInfoList;
        }

      

    }
}
