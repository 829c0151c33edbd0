/*
 * Base class for commands that change URL redirection settings. BeginProcess picks the site and
 * then passes the input model, together with a new empty settings object, to
 * ListsProcessHelper.UpdateDefaultListObject. Each subclass's change is in its model's
 * UpdateObject override. It returns null, so these commands output no object.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.URLRedirectionSettingsProc
{
	public class BaseSetURLRedirectionSettingsProcModel : BaseInputModel<URLRedirectionSettings>
    {
        [System.Management.Automation.Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }
    }

	public class BaseSetURLRedirectionSettingsProc<T> : BaseProcess<T> where T : BaseSetURLRedirectionSettingsProcModel
	{
		private readonly ListsProcessHelper ListsProcessHelper;

		public BaseSetURLRedirectionSettingsProc(IContext context) : base(context)
		{
			ListsProcessHelper = new(CurrentSession);
		}

        protected override object BeginProcess()
        {
            // As in the read base, 0 means the current session's site, and the resolved ID is
            // written back to the input model before the helper call.
            if (this.InputModel.SiteId == 0)
                this.InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            URLRedirectionSettings model = new();

            ListsProcessHelper.UpdateDefaultListObject(this.InputModel, model, this.InputModel.SiteId, this.InputModel.APLock);

            return null;
        }
    }
}
