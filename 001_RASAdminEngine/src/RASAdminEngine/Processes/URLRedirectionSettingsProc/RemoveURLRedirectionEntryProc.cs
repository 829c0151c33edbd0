/*
 * Deletes one redirection rule, selected by Id, from a site's settings through the shared set
 * flow.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System.Management.Automation;

namespace RASAdminEngine.Processes.URLRedirectionSettingsProc
{
    public class RemoveURLRedirectionEntryProcModel : BaseSetURLRedirectionSettingsProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        public RemoveURLRedirectionEntryProcModel()
        {
            // The inherited CheckForMissingParameters flag is turned off in the constructor,
            // before any parameter is bound.
            this.CheckForMissingParameters = false;
        }

        public override bool UpdateObject(URLRedirectionSettings model)
        {
            if (model == null)
                return false;

            // The rule is removed by Id through the rule collection, and the method then returns
            // true.
            model.m_RuleCollection.RemoveRule(Id);

            return true;
        }
    }

	[SignalRCommand("Remove", "URLRedirectionEntry", typeof(RemoveURLRedirectionEntryProc), typeof(RemoveURLRedirectionEntryProcModel), APIVersion.v5)]
	public class RemoveURLRedirectionEntryProc : BaseSetURLRedirectionSettingsProc<RemoveURLRedirectionEntryProcModel>
	{
		public RemoveURLRedirectionEntryProc(Context context) : base(context)
		{
		}
	}
}
