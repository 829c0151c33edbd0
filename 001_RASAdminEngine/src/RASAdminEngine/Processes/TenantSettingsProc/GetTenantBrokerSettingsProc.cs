/*
 * Reads the tenant broker settings for a site and returns them with the secret key decrypted. A
 * new TenantBrokerSettings object is filled with the stored values through ListsProcessHelper. It
 * is then decrypted in place using the current session.
 */
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Tenant;

namespace RASAdminEngine.Processes.TenantSettingsProc
{
    public class GetTenantBrokerSettingsProcModel : BaseInputModel<TenantBrokerSettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }
    }

    [SignalRCommand("Get", "TenantBrokerSettings", typeof(GetTenantBrokerSettingsProc), typeof(GetTenantBrokerSettingsProcModel), APIVersion.v5)]
    public class GetTenantBrokerSettingsProc : BaseProcess<GetTenantBrokerSettingsProcModel>
    {
        #region Constructors
        public GetTenantBrokerSettingsProc(Core.Context context)
            : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }
        #endregion
        #region Fields
        private readonly ListsProcessHelper ListsProcessHelper;
        #endregion

        protected override object BeginProcess()
        {
            var settings = new TenantBrokerSettings();
            // SiteId is passed exactly as given. Unlike the broker join processes, a zero here is
            // not replaced with the current site.
            ListsProcessHelper.GetDefaultListObject(settings, InputModel.SiteId, InputModel.APLock, false);

            // Decrypt the secret key
            settings.DecryptTenantBrokerSecretKey(CurrentSession);

            return settings;
        }
    }
}
