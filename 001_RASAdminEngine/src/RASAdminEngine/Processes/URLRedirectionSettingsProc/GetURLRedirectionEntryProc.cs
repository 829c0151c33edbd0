/*
 * Returns a single redirection rule: it runs the base load for the site and then picks the rule
 * with the given Id from the loaded rule collection.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.URLRedirectionSettingsProc
{
	public class GetURLRedirectionEntryProcModel : BaseGetURLRedirectionSettingsProcModel
	{
		/// <summary>
		/// Id is mandatory, while SiteId is inherited and optional, with 0 meaning the current
		/// site.
		/// </summary>
		[System.Management.Automation.Parameter(Mandatory = true)]
		[ValidateRange]
		[RASOptions(ObjectSelector = true)]
		public uint Id { get; set; }
    }

	[SignalRCommand("Get", "URLRedirectionEntry", typeof(GetURLRedirectionEntryProc), typeof(GetURLRedirectionEntryProcModel), APIVersion.v5)]
	public class GetURLRedirectionEntryProc : BaseGetURLRedirectionSettingsProc<GetURLRedirectionEntryProcModel>
	{
		public GetURLRedirectionEntryProc(Context context) : base(context)
		{
		}

		protected override object BeginProcess()
		{
			// The base BeginProcess returns a URLRedirectionSettings instance, so this cast
			// matches it.
			URLRedirectionSettings model = (URLRedirectionSettings)base.BeginProcess();

			// The result is whatever GetRule returns for this Id.
			return model.m_RuleCollection.GetRule(this.InputModel.Id);
		}
	}
}
