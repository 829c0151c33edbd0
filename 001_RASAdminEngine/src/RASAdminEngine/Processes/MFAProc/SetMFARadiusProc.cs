/*
 * Same as SetMFAProcModel, but defaults to the Id-Radius parameter set.
 */
using System.Management.Automation;

namespace RASAdminEngine.Processes.MFAProc
{
    public class SetMFARadiusProcModel : SetMFAProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "Id-Radius";
        }
    }
}
