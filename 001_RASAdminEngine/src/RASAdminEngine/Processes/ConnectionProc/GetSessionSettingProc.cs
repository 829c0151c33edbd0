/*
 * Get-SessionSetting returns a site's session settings. It resolves the site, defaulting to the
 * session's current site. It then has ListsProcessHelper.GetDefaultListObject fill a new
 * RASSessionSetting, honouring the model's APLock, and returns that object.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ConnectionProc
{
    public class GetSessionSettingProcModel : BaseInputModel<RASSessionSetting>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    /// <summary>
    /// Gets SessionSetting process
    /// </summary>
    [SignalRCommand("Get", "SessionSetting", typeof(GetSessionSettingProc), typeof(GetSessionSettingProcModel), APIVersion.v5)]
    public class GetSessionSettingProc : BaseProcess<GetSessionSettingProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public GetSessionSettingProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // A SiteId of 0 means no site was given, so the current site is used.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            var generalSetting = new RASSessionSetting();
            // The object is filled in place by the helper, so the same instance is returned.
            ListsProcessHelper.GetDefaultListObject(generalSetting, InputModel.SiteId, InputModel.APLock, false);

            return generalSetting;
        }
    }
}
