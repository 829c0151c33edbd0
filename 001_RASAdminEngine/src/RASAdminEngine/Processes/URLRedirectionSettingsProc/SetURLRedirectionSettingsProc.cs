/*
 * Changes site-wide URL redirection settings: the default action, the replicate flag and,
 * optionally, the whole rule list. The parameterless constructor is used for normal binding. The
 * second constructor builds a model from a plain array of URLs and a replicate flag, and it marks
 * the values it sets as bound parameters by hand.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System.Collections.Generic;

namespace RASAdminEngine.Processes.URLRedirectionSettingsProc
{
	public class SetURLRedirectionSettingsProcModel : BaseSetURLRedirectionSettingsProcModel
	{
		[System.Management.Automation.Parameter(Mandatory = false)]
		public RedirectActionType? DefaultAction { get; set; }

		[System.Management.Automation.Parameter(Mandatory = false)]
		public bool? Replicate { get; set; }

		/// <summary>
		/// This is internal and not a command parameter. Only the second constructor sets it.
		/// </summary>
		internal List<URLRedirectEntry> m_URLs { get; set; }

		public SetURLRedirectionSettingsProcModel()
		{
		}

		/// <summary>
		/// Each URL becomes an enabled rule with the DoNotRedirect action. For example, ["a.com",
		/// "b.com"] gives two such rules. A null array leaves m_URLs null, so the existing list is
		/// kept.
		/// </summary>
		public SetURLRedirectionSettingsProcModel(string[] URLBlackList, bool? replicateURLRedirection)
		{
            if (URLBlackList != null)
            {
                m_URLs = new List<URLRedirectEntry>();

                foreach (string l in URLBlackList)
                {
                    m_URLs.Add(new URLRedirectEntry(true, l, RedirectActionType.DoNotRedirect));
                }
            }

            if (replicateURLRedirection != null)
            {
                this.Replicate = replicateURLRedirection.Value;
                // This records Replicate as if the caller had supplied it.
                this.AddBoundParameter(nameof(Replicate));
            }

            // The default action is set to Redirect on every call of this constructor, whatever
            // the other arguments are.
            this.DefaultAction = RedirectActionType.Redirect;
            this.AddBoundParameter(nameof(DefaultAction));
        }

		public override bool UpdateObject(URLRedirectionSettings model)
		{
			if (model == null)
				return false;

			// Absent values keep the stored settings. For example, if only Replicate is given,
			// DefaultAction stays as it is.
			model.DefaultAction = this.DefaultAction ?? model.DefaultAction;
			model.Replicate = this.Replicate ?? model.Replicate;

			// When a list is given, model.URLs is cleared and each entry is then added through the
			// rule collection. An empty list therefore removes every rule, while a null list keeps
			// the existing rules.
			if (this.m_URLs != null)
			{
				model.URLs.Clear();

				foreach (URLRedirectEntry ure in m_URLs)
				{
					model.m_RuleCollection.AddRule(ure);
				}
			}

			return true;
		}
	}

	[SignalRCommand("Set", "URLRedirectionSettings", typeof(SetURLRedirectionSettingsProc), typeof(SetURLRedirectionSettingsProcModel), APIVersion.v5)]
	public class SetURLRedirectionSettingsProc : BaseSetURLRedirectionSettingsProc<SetURLRedirectionSettingsProcModel>
	{
		public SetURLRedirectionSettingsProc(IContext context) : base(context)
		{
		}
	}
}
