/*
 * Reads the Let's Encrypt settings for a single site. The process picks the site, fills an empty
 * LetsEncryptSettings object through the list helper, and returns that object.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.LetsEncryptSettingsProc
{
    public class GetLetsEncryptSettingsProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange, RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    [SignalRCommand("Get", "LetsEncryptSettings", typeof(GetLetsEncryptSettingsProc), typeof(GetLetsEncryptSettingsProcModel), APIVersion.v5)]
    public class GetLetsEncryptSettingsProc : BaseProcess<GetLetsEncryptSettingsProcModel>
    {
        readonly ListsProcessHelper ListsProcessHelper;
        public GetLetsEncryptSettingsProc(IContext context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The resolved site id is written back into InputModel, so the helper call below
            // always receives a non-zero site when the session provides one.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = this.CurrentSession.GetCurrentSiteId();

            var result = new LetsEncryptSettings();
            // Fills result in place rather than returning a new object, passing on the caller's
            // APLock value.
            ListsProcessHelper.GetDefaultListObject(result, InputModel.SiteId, InputModel.APLock, false);

            return result;
        }
    }
}
