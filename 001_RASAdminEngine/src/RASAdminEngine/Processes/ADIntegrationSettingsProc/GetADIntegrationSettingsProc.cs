/*
 * Serves a Get command that returns the default AD integration settings for one site. The model
 * holds an optional SiteId that defaults to 0, and BeginProcess passes it, the inherited APLock
 * value and a new ADIntegrationSettings object to ListsProcessHelper.GetDefaultSettings.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.ADIntegrationSettingsProc
{
    public class GetADIntegrationSettingsProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    [SignalRCommand("Get", "ADIntegrationSettings", typeof(GetADIntegrationSettingsProc), typeof(GetADIntegrationSettingsProcModel), APIVersion.v5)]
    public class GetADIntegrationSettingsProc : BaseProcess<GetADIntegrationSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public GetADIntegrationSettingsProc(Context context) : base(context) { ListsProcessHelper = new ListsProcessHelper(CurrentSession); }

        protected override object BeginProcess()
        {
            // Each call gives GetDefaultSettings its own new ADIntegrationSettings instance, and
            // the process returns whatever the helper produces.
            return ListsProcessHelper.GetDefaultSettings(InputModel.SiteId, InputModel.APLock, new ADIntegrationSettings());
        }
    }
}
