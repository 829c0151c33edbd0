/*
 * Same as SetMFAProcModel, but defaults to the Id-Deepnet parameter set.
 */
using System.Management.Automation;

namespace RASAdminEngine.Processes.MFAProc
{
    public class SetMFADeepnetProcModel : SetMFAProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "Id-Deepnet";
        }
    }
}
