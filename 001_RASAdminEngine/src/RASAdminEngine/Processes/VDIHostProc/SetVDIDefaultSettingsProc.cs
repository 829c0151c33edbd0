using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.VDIHostProc
{
    /// <summary>
    /// Process class for Set-VDI[HostPool]DefaultSettings command.
    /// This class validates and converts input model to backend(Interop) model and returns interop call result.
    /// </summary>
    public class SetVDIDefaultSettingsProc : BaseProcess<SetVDIDefaultSettingsProcModel>
    {
        private readonly VDIProcessHelper VDIProcessHelper;

        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="context">context</param>
        public SetVDIDefaultSettingsProc(Context context) : base(context)
        {
            // The helper is built once per process, bound to the session held at construction.
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        /// <inheritdoc/>
        protected override object BeginProcess()
        {
            VDIDefaultSettings defVDISetting = new VDIDefaultSettings();

            // A new, empty settings object is passed together with its type and the input's
            // SiteId, so the helper gets the target site as its own argument.
            VDIProcessHelper.UpdateGenObjSettings(InputModel, defVDISetting, typeof(VDIDefaultSettings), InputModel.SiteId);

            CurrentSession.Log("VDI default settings updated.", LogLevel.Verbose);

            // Nothing is returned; success is reported only through the verbose log.
            return null;
        }
    }
}
