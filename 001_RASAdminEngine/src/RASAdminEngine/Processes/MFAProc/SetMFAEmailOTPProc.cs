/*
 * Same as SetMFAProcModel, but defaults to the Id-EmailOTP parameter set.
 */
using System.Management.Automation;

namespace RASAdminEngine.Processes.MFAProc
{
    public class SetMFAEmailOTPProcModel : SetMFAProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "Id-EmailOTP";
        }
    }
}
