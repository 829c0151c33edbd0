/*
 * Reads the default MFA settings of a site. BeginProcess creates an empty MFADefaultSiteSettings
 * and lets ListsProcessHelper fill it for the requested SiteId, passing the APLock value inherited
 * from the base input model. It then returns the filled object.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.MFA;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.MFAProc
{
    public class GetMFADefaultSettingsProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }
    }

    [SignalRCommand("Get", "MFADefaultSettings", typeof(GetMFADefaultSettingsProc), typeof(GetMFADefaultSettingsProcModel), APIVersion.v5)]
    public class GetMFADefaultSettingsProc : BaseProcess<GetMFADefaultSettingsProcModel>
    {
        /// <summary>
        /// Built in the constructor around the current session, so BeginProcess can use it
        /// directly.
        /// </summary>
        private readonly ListsProcessHelper ListsProcessHelper;

        public GetMFADefaultSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            var ret = new MFADefaultSiteSettings();

            ListsProcessHelper.GetDefaultListObject(ret, InputModel.SiteId, InputModel.APLock, false);

            return ret;
        }
    }
}
