/*
 * Returns the automation entries of one RADIUS-type MFA object chosen by the inherited Get-MFA
 * parameters.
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
    public class GetMFARadiusAutoProcModel : GetMFAProcModel
    {

    }

    [SignalRCommand("Get", "MFARadiusAuto", typeof(GetMFARadiusAutoProc), typeof(GetMFARadiusAutoProcModel), APIVersion.v5)]
    public class GetMFARadiusAutoProc : GetListObjProc<GetMFARadiusAutoProcModel, Core.OutputModels.MFA.MFA>
    {

        public GetMFARadiusAutoProc(Context context) : base(context, RASObject.MFA)
        {

        }

        protected override object BeginProcess()
        {
            var ret = base.BeginProcess();
            // A failed cast, or a null result that throws when AutomationInfoList is read, is
            // caught and rethrown as the name-or-ID-required error.
            try
            {
                var mfaRadius = (MFARadius)ret;
                return mfaRadius.AutomationInfoList;
            }
            catch
            {
                throw new RASOperationException( ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_NAME_OR_ID_IS_REQUIRED);
            }
        }
    }
}
