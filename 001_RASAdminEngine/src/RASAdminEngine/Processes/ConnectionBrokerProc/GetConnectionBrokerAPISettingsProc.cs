/*
 * Three read commands for a site's connection broker settings: API settings, auto-promotion
 * settings and default site settings. Each process builds a lists helper from the session and
 * creates an empty settings object of its own type. It then lets the helper fill that object for
 * the requested site with the model's APLock value, and returns it.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.ConnectionBrokers;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ConnectionBrokerProc
{
    public class GetConnectionBrokerAPISettingsProcModel : BaseInputModel
    {
        /// <summary>
        /// The default of 0 is replaced by the session's current site before the lookup.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }
    }

    [SignalRCommand(Constants.GET, "ConnectionBrokerAPISettings", typeof(GetConnectionBrokerAPISettingsProc),
        typeof(GetConnectionBrokerAPISettingsProcModel), APIVersion.v5
    )]
    public class GetConnectionBrokerAPISettingsProc : BaseProcess<GetConnectionBrokerAPISettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public GetConnectionBrokerAPISettingsProc(IContext context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0) InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            var obj = new CBAPISettings();
            this.ListsProcessHelper.GetDefaultListObject(obj, InputModel.SiteId, InputModel.APLock);
            return obj;
        }
    }

    public class GetConnectionBrokerAutoPromotionSettingsProcModel : BaseInputModel
    {
        /// <summary>
        /// Declared in the server parameter set at position 1, so it binds to the second positional
        /// argument.
        /// </summary>
        [Parameter(ParameterSetName = ModelParamSetConstants.SERVER_PARAM_SET, Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }
    }

    /// <summary>
    /// Registered twice, under BrokerAutoPromotionSettings for API v4 and
    /// ConnectionBrokerAutoPromotionSettings for v5. Both names route to this same process and
    /// model, so they behave identically.
    /// </summary>
    [SignalRCommand(Constants.GET, "BrokerAutoPromotionSettings", typeof(GetConnectionBrokerAutoPromotionSettingsProc),
        typeof(GetConnectionBrokerAutoPromotionSettingsProcModel), APIVersion.v4)]
    [SignalRCommand(Constants.GET, "ConnectionBrokerAutoPromotionSettings", typeof(GetConnectionBrokerAutoPromotionSettingsProc),
        typeof(GetConnectionBrokerAutoPromotionSettingsProcModel), APIVersion.v5
    )]
    public class GetConnectionBrokerAutoPromotionSettingsProc : BaseProcess<GetConnectionBrokerAutoPromotionSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public GetConnectionBrokerAutoPromotionSettingsProc(IContext context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Same site defaulting as the API settings process: 0 means the current site.
            if (InputModel.SiteId == 0) InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            var autoPromo = new ConnectionBrokerAutoPromotion();
            this.ListsProcessHelper.GetDefaultListObject(autoPromo, InputModel.SiteId, InputModel.APLock);
            return autoPromo;
        }
    }

    /// <summary>
    /// Unlike the other two models here, this one is typed to ConnectionBrokerDefaultSiteSettings
    /// through BaseInputModel&lt;T&gt;.
    /// </summary>
    public class GetConnectionBrokerDefaultSettingsProcModel : BaseInputModel<ConnectionBrokerDefaultSiteSettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }
    }

    [SignalRCommand(Constants.GET, "ConnectionBrokerDefaultSettings", typeof(GetConnectionBrokerDefaultSettingsProc),
        typeof(GetConnectionBrokerDefaultSettingsProcModel), APIVersion.v5)]
    public class GetConnectionBrokerDefaultSettingsProc : BaseProcess<GetConnectionBrokerDefaultSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public GetConnectionBrokerDefaultSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // SiteId reaches the helper exactly as given. Here a value of 0 is not replaced by the
            // current site.
            var result = new ConnectionBrokerDefaultSiteSettings();
            this.ListsProcessHelper.GetDefaultListObject(result, InputModel.SiteId, InputModel.APLock);
            return result;
        }
    }
}
