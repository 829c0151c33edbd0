/*
 * Returns a site's default gateway settings: the process creates an empty
 * GatewayDefaultSiteSettings, has a ListsProcessHelper built from the current session fill it for
 * the requested SiteId, and returns that object.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.GatewayProc
{
    public class GetGatewayDefaultSettingsProcModel : BaseInputModel<GatewayDefaultSiteSettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }
    }

    [SignalRCommand("Get", "GWDefaultSettings", typeof(GetGatewayDefaultSettingsProc), typeof(GetGatewayDefaultSettingsProcModel), APIVersion.v5)]
    [SignalRCommand("Get", "GatewayDefaultSettings", typeof(GetGatewayDefaultSettingsProc), typeof(GetGatewayDefaultSettingsProcModel), APIVersion.v5)]
    public class GetGatewayDefaultSettingsProc : BaseProcess<GetGatewayDefaultSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public GetGatewayDefaultSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            var config = new GatewayDefaultSiteSettings();
            // The helper writes into config, which is why this same instance is returned. The lock
            // flag comes from the base input model and is passed through unchanged.
            ListsProcessHelper.GetDefaultListObject(config, InputModel.SiteId, InputModel.APLock, false);

            return config;
        }
    }
}
