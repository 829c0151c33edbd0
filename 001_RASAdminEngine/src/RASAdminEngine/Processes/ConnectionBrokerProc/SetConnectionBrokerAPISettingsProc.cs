using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.ConnectionBrokers;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ConnectionBrokerProc
{
    /// <summary>
    /// <para type="synopsis">Sets RAS Connection Broker API settings.</para>
    /// <para type="description">
    /// The Set-RASConnectionBrokerAPISettings cmdlet configures settings for the RAS Connection Broker REST API.
    /// </para>
    /// <example>
    ///   <para>PS C:\> Set-RASConnectionBrokerAPISettings -EnableAPI $True</para>
    ///   <para>Enables the API for connection brokers on this site.</para>
    /// </example>
    /// <example>
    ///   <para>PS C:\> Set-RASConnectionBrokerAPISettings $migratedSettings</para>
    ///   <para>Transfers connection broker settings that were obtained via the
    /// Get-RASConnectionBrokerAPISettings -Migrate cmdlet to the new connection
    /// broker API settings repository.</para>
    /// </example>
    /// </summary>
    [SignalRCommand(
        "Set",
        "ConnectionBrokerAPISettings",
        typeof(SetConnectionBrokerAPISettingsProc),
        typeof(SetConnectionBrokerAPISettingsProcModel),
        APIVersion.v5
    )]
    public class SetConnectionBrokerAPISettingsProc : BaseProcess<SetConnectionBrokerAPISettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public SetConnectionBrokerAPISettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // SiteId 0 means the caller gave no site. The session's current site is written back
            // into InputModel, so the helper and APLock see the real site.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            // A new, empty CBAPISettings is handed to the helper together with InputModel. What
            // gets loaded into it and saved is decided by UpdateDefaultListObject.
            CBAPISettings model = new CBAPISettings();
            ListsProcessHelper.UpdateDefaultListObject(InputModel, model, InputModel.SiteId, InputModel.APLock);
            CurrentSession.Log("RAS Connection Broker API settings updated", LogLevel.Verbose);

            // Nothing is emitted on success. Failures surface as exceptions from the helper.
            return null;
        }
    }
}
