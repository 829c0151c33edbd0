/*
 * Same as SetMFAProcModel, but defaults to the Id-Safenet parameter set.
 */
using System.Management.Automation;

namespace RASAdminEngine.Processes.MFAProc
{
    public class SetMFASafenetProcModel : SetMFAProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "Id-Safenet";
        }
    }
}
