/*
 * Removes a persistent VDI host from its pool by provider and host id. These come either from the
 * parameters or from a piped persistent-host object. Any other parameter set is rejected, and
 * nothing is returned.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Attributes;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.VDIHostProc
{
    /// <summary>
    /// This class removes persistent VDI hosts from the persistent pool.
    /// </summary>
    [SignalRCommand(Verbs.Remove, "VDIPersistentHost", typeof(RemoveVDIPersistentHostProc), typeof(RemoveVDIPersistentHostProcModel), APIVersion.v5)]
    public class RemoveVDIPersistentHostProc : BaseProcess<RemoveVDIPersistentHostProcModel>
    {
        private readonly VDIProcessHelper VDIProcessHelper;

        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="context">context</param>
        public RemoveVDIPersistentHostProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }
	/// <summary>
        /// Start the remove pers host process. 
        /// </summary>
        protected override object BeginProcess()
        {
            // Each accepted set leads to the same helper call and differs only in where the
            // provider and host id are read from.
            switch (InputModel.ParameterSetName)
            {
                case IdParameterSet:
                    // The site id comes from the model in both sets, so a piped object never
                    // supplies its own site.
                    VDIProcessHelper.RemovePersHostObjByID(InputModel.ProviderId, InputModel.VDIHostId, InputModel.SiteId);
                    break;
                case InputObjectParameterSet:
                    // Provider and host id are read from the piped object instead of the model's
                    // own parameters.
                    VDIProcessHelper.RemovePersHostObjByID(InputModel.InputObject.ProviderId, InputModel.InputObject.VDIHostId, InputModel.SiteId);
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
            return null;
        }
    }
}
