/*
 * Stores Azure Marketplace deployment settings for a site. The input model carries four required
 * identifiers and copies them onto a settings object in UpdateObject. The process creates a blank
 * settings object and hands it, together with the model, the site id and the model's APLock, to
 * ListsProcessHelper.UpdateDefaultListObject. The command returns nothing.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;
using RASAdminEngine.Core;
namespace RASAdminEngine.Processes.AVDProc.AVDMarketplaceProc
{
    public class SetAzureMarketplaceDeploymentSettingsProcModel : BaseInputModel<AzureMarketplaceDeploymentSettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string SubscriptionID { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string TenantID { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string CustomerUsageAttributionID { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string ManagedAppResourceUsageID { get; set; }

        /// <summary>
        /// Returns false and changes nothing when model is null. Otherwise it overwrites all four
        /// fields without checks, because each one is mandatory and validated as non-empty.
        /// </summary>
        public override bool UpdateObject(AzureMarketplaceDeploymentSettings model)
        {
            if (model == null)
                return false;

            model.SubscriptionID = SubscriptionID;
            model.TenantID = TenantID;
            model.CustomerUsageAttributionID = CustomerUsageAttributionID;
            model.ManagedAppResourceUsageID = ManagedAppResourceUsageID;
            return true;
        }
    }
    [SignalRCommand("Set", "AzureMarketplaceDeploymentSettings", typeof(SetAzureMarketplaceDeploymentSettingsProc), typeof(SetAzureMarketplaceDeploymentSettingsProcModel), APIVersion.v5)]
    public class SetAzureMarketplaceDeploymentSettingsProc : BaseProcess<SetAzureMarketplaceDeploymentSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public SetAzureMarketplaceDeploymentSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // A new, empty instance is passed to the helper together with the input model that
            // holds the new values.
            AzureMarketplaceDeploymentSettings obj = new AzureMarketplaceDeploymentSettings();
            ListsProcessHelper.UpdateDefaultListObject(InputModel, obj, InputModel.SiteId, InputModel.APLock);
            // The Set command produces no output object.
            return null;
        }
    }
}
