using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.VDIHostProc
{
    /// <summary>
    /// This class gets the list of persistent VDI Hosts
    /// </summary>
    [SignalRCommand(Verbs.Get, "VDIPersistentHost", typeof(GetVDIPersistentHostProc), typeof(GetVDIPersistentHostProcModel), APIVersion.v5)]
    public class GetVDIPersistentHostProc : BaseProcess<GetVDIProcModel>
    {
        private readonly VDIProcessHelper VDIProcessHelper;

        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="context">context</param>
        public GetVDIPersistentHostProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Start the get persistent vm host process. 
        /// </summary>
        protected override object BeginProcess()
        {

            // Only SiteId from the input is used. The helper's list is returned directly.
            return VDIProcessHelper.GetListOfVDIPersHostObj(InputModel.SiteId);
        }
    }
}
