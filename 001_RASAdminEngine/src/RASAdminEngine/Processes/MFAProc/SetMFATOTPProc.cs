/*
 * Same as SetMFAProcModel, but defaults to the Id-TOTP parameter set.
 */
using System.Management.Automation;

namespace RASAdminEngine.Processes.MFAProc
{
    public class SetMFATOTPProcModel : SetMFAProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "Id-TOTP";
        }
    }
}
