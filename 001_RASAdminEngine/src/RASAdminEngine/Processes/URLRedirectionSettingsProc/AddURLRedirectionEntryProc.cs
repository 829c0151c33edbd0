/*
 * Adds one URL redirection rule to a site's settings, using the shared load-change-save flow of
 * BaseSetURLRedirectionSettingsProc. Only UpdateObject is specific to this command.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System;

namespace RASAdminEngine.Processes.URLRedirectionSettingsProc
{
	public class AddURLRedirectionEntryProcModel : BaseSetURLRedirectionSettingsProcModel
	{
		/// <summary>
		/// When omitted, a new rule is enabled, and its action defaults to DoNotRedirect.
		/// </summary>
		[System.Management.Automation.Parameter(Mandatory = false)]
		public bool Enabled { get; set; } = true;

		[System.Management.Automation.Parameter(Mandatory = true)]
		[ValidateURL]
		public string URL { get; set; }

		[System.Management.Automation.Parameter(Mandatory = false)]
		public RedirectActionType Action { get; set; } = RedirectActionType.DoNotRedirect;

        public override bool UpdateObject(URLRedirectionSettings model)
        {
			if (model == null)
				return false;

			// The rule is built from the three parameters and added through the rule collection,
			// so any duplicate or ordering rules are those of AddRule.
			URLRedirectEntry ure = new (Enabled, URL, Action);

			model.m_RuleCollection.AddRule(ure);

            return true;
        }
    }

	
	[SignalRCommand("Add", "URLRedirectionEntry", typeof(AddURLRedirectionEntryProc), typeof(AddURLRedirectionEntryProcModel), APIVersion.v5)]
	public class AddURLRedirectionEntryProc : BaseSetURLRedirectionSettingsProc<AddURLRedirectionEntryProcModel>
	{
		public AddURLRedirectionEntryProc(Context context) : base(context)
		{
		}
	}
}
