/*
 * Get-AuthSettings returns a site's authentication settings. It resolves the site, defaulting to
 * the session's current site. It then has ListsProcessHelper.GetDefaultListObject fill a new
 * RASAuthSettings, honouring the model's APLock, and returns that object.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ConnectionProc
{
    public class GetAuthSettingsProcModel : BaseInputModel<RASAuthSettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    /// <summary>
    /// Gets AuthSettings process
    /// </summary>
    [SignalRCommand("Get", "AuthSettings", typeof(GetAuthSettingsProc), typeof(GetAuthSettingsProcModel), APIVersion.v5)]
    public class GetAuthSettingsProc : BaseProcess<GetAuthSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public GetAuthSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // A SiteId of 0 means no site was given, so the current site is used.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            var authSettings = new RASAuthSettings();
            // The object is filled in place by the helper, so the same instance is returned.
            ListsProcessHelper.GetDefaultListObject(authSettings, InputModel.SiteId, InputModel.APLock, false);

            return authSettings;
        }
    }
}
