using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ConnectionBrokerProc
{
    /// <summary>
    /// <para type="synopsis">Configures automatic promotion settings.</para>
    /// <para type="description">
    /// The Set-RASConnectionBrokerAutoPromotionSettings cmdlet configures the automatic promotion settings of a Remote Desktop Connection Broker. 
    /// Using Set-RASConnectionBrokerAutoPromotionSettings, you can enable or disable the automatic promotion feature, which is disabled by default. 
    /// If Connection Broker Manager determines that a primary connection broker is unavailable, Set-RASConnectionBrokerAutoPromotionSettings can promote an online standby broker to serve as a primary connection broker. 
    /// For more information about resiliency features for RAS connection brokers, see the RAS Deployment Guide.
    /// </para>
    /// <example>
    ///   <para>PS C:\> Set-RASConnectionBrokerAutoPromotionSettings $settings -Enabled $false -AutoPromoteAfterMins 4320</para>
    ///   <para>Sets the specified automatic promotion settings as disabled and with an auto-promotion delay of 3 days.</para>
    /// </example>
    /// <example>
    ///   <para>PS C:\> Set-RASConnectionBrokerAutoPromotionSettings -Enabled $true -FailbackEnabled $true</para>
    ///   <para>Sets enabled and failback-enabled status of automatic promotion settings in the local site.</para>
    /// </example>
    /// </summary>
    [SignalRCommand(
        "Set",
        "BrokerAutoPromotionSettings",
        typeof(SetConnectionBrokerAutoPromotionSettingsProc),
        typeof(SetConnectionBrokerAutoPromotionSettingsProcModel),
        APIVersion.v4
    )]
    [SignalRCommand(
        "Set",
        "ConnectionBrokerAutoPromotionSettings",
        typeof(SetConnectionBrokerAutoPromotionSettingsProc),
        typeof(SetConnectionBrokerAutoPromotionSettingsProcModel),
        APIVersion.v5
    )]
    public class SetConnectionBrokerAutoPromotionSettingsProc : BaseProcess<SetConnectionBrokerAutoPromotionSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public SetConnectionBrokerAutoPromotionSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // SiteId 0 means no site was given. It is replaced by the session's current site
            // before the helper uses it.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            // A new, empty ConnectionBrokerAutoPromotion is passed as the target object. The
            // changes come from InputModel through UpdateObject.
            ConnectionBrokerAutoPromotion model = new ConnectionBrokerAutoPromotion();
            ListsProcessHelper.UpdateDefaultListObject(InputModel, model, InputModel.SiteId, InputModel.APLock);
            CurrentSession.Log("RAS AutoPromotion settings updated", LogLevel.Verbose);

            return null;
        }
    }

    /// <summary>
    /// Every settings field is nullable so an omitted parameter can be told apart from an explicit
    /// false or value. Only supplied fields overwrite the stored settings.
    /// </summary>
    public class SetConnectionBrokerAutoPromotionSettingsProcModel : BaseInputModel<ConnectionBrokerAutoPromotion>
    {
        ///<summary>
        ///Target Site Id.
        ///</summary>
        [Parameter(Mandatory = false), ValidateRange, RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }
        ///<summary>
        ///Enable or disable automatic promotion.
        ///</summary>
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }
        ///<summary>
        ///Number of minutes to wait after primary connection broker outage(s) before promoting standby broker.
        ///</summary>
        [Parameter(Mandatory = false), ValidateRange(15, 4320)]
        public uint? AutoPromoteAfterMins { get; set; }
        ///<summary>
        ///Enable or disable restoring automatically promoted broker to standby mode if primary broker comes back online.
        ///</summary>
        [Parameter(Mandatory = false)]
        public bool? FailbackEnabled { get; set; }

        ///<summary>
        ///Replicate settings to other active connection brokers
        ///</summary>
        [Parameter(Mandatory = false)]
        public bool? Replicate { get; set; }

        /// <summary>
        /// Merges the supplied parameters into the stored settings. It returns false only when no
        /// model is given; otherwise it always returns true.
        /// </summary>
        public override bool UpdateObject(ConnectionBrokerAutoPromotion model)
        {
            if (model == null)
                return false;

            // Each ?? keeps the stored value when the parameter was omitted. For example, -Enabled
            // $true alone changes Enabled and leaves the other three fields as they were.
            model.Enabled = Enabled ?? model.Enabled;
            // When given, the value is already limited to 15 through 4320 minutes, that is 15
            // minutes to 3 days (72 × 60 = 4320).
            model.AutoPromoteAfterMins = AutoPromoteAfterMins ?? model.AutoPromoteAfterMins;
            model.FailbackEnabled = FailbackEnabled ?? model.FailbackEnabled;
            model.Replicate = Replicate ?? model.Replicate;

            return true;
        }
    }
}
