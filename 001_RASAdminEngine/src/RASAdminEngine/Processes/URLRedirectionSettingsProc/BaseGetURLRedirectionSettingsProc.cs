/*
 * Base class for commands that read URL redirection settings. BeginProcess picks the site, fills a
 * new settings object through ListsProcessHelper.GetDefaultListObject and returns it. Subclasses
 * can then return the whole object or one part of it.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.URLRedirectionSettingsProc
{
	public class BaseGetURLRedirectionSettingsProcModel : BaseInputModel
	{
		[System.Management.Automation.Parameter(Mandatory = false)]
		[ValidateRange]
		[RASOptions(ObjectSelector = true)]
		public uint SiteId { get; set; } = 0;
	}

	public class BaseGetURLRedirectionSettingsProc<T> : BaseProcess<T> where T : BaseGetURLRedirectionSettingsProcModel
	{
		private readonly ListsProcessHelper ListsProcessHelper;

		public BaseGetURLRedirectionSettingsProc(IContext context) : base(context)
		{
			ListsProcessHelper = new(CurrentSession);
		}

		protected override object BeginProcess()
		{
			// A SiteId of 0 means the current session's site, and the resolved ID is written back
			// to the input model.
			if (this.InputModel.SiteId == 0)
				this.InputModel.SiteId = CurrentSession.GetCurrentSiteId();

			URLRedirectionSettings model = new ();

            // The APLock value from the input model is passed straight through.
            ListsProcessHelper.GetDefaultListObject(model, this.InputModel.SiteId, this.InputModel.APLock, false);

			return model;
		}
	}
}
