/*
 * Edits one redirection rule selected by Id. Only the parameters the caller supplied change the
 * rule, and Priority also moves the rule within the site's list.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System;

namespace RASAdminEngine.Processes.URLRedirectionSettingsProc
{
	public class SetURLRedirectionEntryProcModel : BaseSetURLRedirectionSettingsProcModel
	{
		[System.Management.Automation.Parameter(Mandatory = true)]
		[ValidateRange]
		[RASOptions(ObjectSelector = true)]
		public uint Id { get; set; }
		
		/// <summary>
		/// Enabled and Action are nullable so that an omitted parameter leaves the rule's current
		/// value in place.
		/// </summary>
		[System.Management.Automation.Parameter(Mandatory = false)]
		public bool? Enabled { get; set; }

		[System.Management.Automation.Parameter(Mandatory = false)]
		[ValidateURL]
		public string URL { get; set; }

		[System.Management.Automation.Parameter(Mandatory = false)]
		public RedirectActionType? Action { get; set; }

		[System.Management.Automation.Parameter(Mandatory = false)]
		public MoveDirection? Priority { get; set; }

        public override bool UpdateObject(URLRedirectionSettings model)
        {
            if (model == null)
                return false;

			// The rule is fetched from the loaded collection and changed in place, and those
			// changes reach the save through the model.
			URLRedirectEntry ure = model.m_RuleCollection.GetRule(this.Id);

			// For example, if Enabled was not passed it is null, so the rule's current Enabled
			// value is kept.
			ure.Enabled = this.Enabled ?? ure.Enabled;
			ure.Action = this.Action ?? ure.Action;

			// A null or empty URL means no change, so this command cannot clear a rule's URL.
			if (!string.IsNullOrEmpty(this.URL))
				ure.URL = this.URL;

			// The move happens after the other fields are set. It is given the model's URL list
			// and the requested direction.
			if (this.Priority != null)
				ure.ChangePriority(model.URLs, (MoveDirection)this.Priority);

			return true;
        }
    }

	[SignalRCommand("Set", "URLRedirectionEntry", typeof(SetURLRedirectionEntryProc), typeof(SetURLRedirectionEntryProcModel), APIVersion.v5)]
	public class SetURLRedirectionEntryProc : BaseSetURLRedirectionSettingsProc<SetURLRedirectionEntryProcModel>
    {
        public SetURLRedirectionEntryProc(Context context) : base(context)
        {
        }
    }
}
