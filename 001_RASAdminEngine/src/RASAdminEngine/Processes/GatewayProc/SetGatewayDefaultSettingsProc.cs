/*
 * Handles the Set command for gateway default settings by passing the input model, a new
 * GatewayDefaultSiteSettings object, InputModel.SiteId and InputModel.APLock to a
 * ListsProcessHelper built from CurrentSession, then returns null.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.GatewayProc
{
    /// <summary>
    /// Both attributes bind this class and model at APIVersion.v5, so either command name runs the
    /// same process.
    /// </summary>
    [SignalRCommand("Set", "GWDefaultSettings", typeof(SetGatewayDefaultSettingsProc),
        typeof(SetGatewayDefaultSettingsProcModel),
        APIVersion.v5)]
    [SignalRCommand("Set", "GatewayDefaultSettings", typeof(SetGatewayDefaultSettingsProc),
        typeof(SetGatewayDefaultSettingsProcModel),
        APIVersion.v5)]
    public class SetGatewayDefaultSettingsProc : BaseProcess<SetGatewayDefaultSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public SetGatewayDefaultSettingsProc(Context context)
            : base(context)
        {
            // Built once per process instance, from the session available after the base
            // constructor.
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            var outputModel = new GatewayDefaultSiteSettings();

            ListsProcessHelper.UpdateDefaultListObject(InputModel, outputModel, InputModel.SiteId, InputModel.APLock);

            return null;
        }
    }
}
