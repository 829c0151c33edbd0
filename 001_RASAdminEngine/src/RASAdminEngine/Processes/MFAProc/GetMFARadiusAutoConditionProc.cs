/*
 * Returns the auto-condition collection of one RADIUS-type MFA object chosen by the inherited
 * Get-MFA parameters.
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
    public class GetMFARadiusAutoConditionProcModel : GetMFAProcModel
    {

    }

    [SignalRCommand("Get", "MFARadiusAutoCondition", typeof(GetMFARadiusAutoConditionProc), typeof(GetMFARadiusAutoConditionProcModel), APIVersion.v5)]
    public class GetMFARadiusAutoConditionProc : GetListObjProc<GetMFARadiusAutoConditionProcModel, Core.OutputModels.MFA.MFA>
    {

        public GetMFARadiusAutoConditionProc(Context context) : base(context, RASObject.MFA)
        {

        }

        protected override object BeginProcess()
        {
            var ret = base.BeginProcess();
            // The bare catch reports any failure here as the name-or-ID-required error. That
            // covers a result of another type, which breaks the cast, and a null result, which
            // throws when AutoConditions is read.
            try
            {
                var mfaRadius = (MFARadius)ret;
                return mfaRadius.AutoConditions;
            }
            catch
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_NAME_OR_ID_IS_REQUIRED);
            }
        }
    }
}
