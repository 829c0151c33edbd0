/*
 * Handles the Get MSIXImageDetails command. The input model takes one mandatory path, restricted
 * to .vhd, .vhdx or .cim files. The process passes that path to a shared helper and returns the
 * helper's list of app packages as its result.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using Parameter = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.MSIXImageProc
{
    public class GetMSIXImageDetailsProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true)]
        [ValidateLength]
        [FilePath(new string[]{".vhd", ".vhdx", ".cim"})]
        public string Path { get; set; }
    }
    [SignalRCommand("Get", "MSIXImageDetails", typeof(GetMSIXImageDetailsProc), typeof(GetMSIXImageDetailsProcModel), APIVersion.v5)]
    public class GetMSIXImageDetailsProc : BaseProcess<GetMSIXImageDetailsProcModel>
    {
        private readonly CommonProcessHelper CommonProcessHelper;
        public GetMSIXImageDetailsProc(IContext context) : base(context) {
            // The helper is built once per process instance and bound to the session that exists
            // at construction time.
            CommonProcessHelper = new(CurrentSession);
        }

        protected override object BeginProcess()
        {
            return CommonProcessHelper.GetListOfAppPackagesFromNetworkShare(this.InputModel.Path);
        }        
    }
}
