/*
 * Returns a site's complete URL redirection settings. The model adds no parameters beyond the
 * inherited optional SiteId, where 0 means the current site, and the process relies entirely on
 * the base load.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.URLRedirectionSettingsProc
{
	public class GetURLRedirectionSettingsProcModel : BaseGetURLRedirectionSettingsProcModel
	{
	}

	[SignalRCommand("Get", "URLRedirectionSettings", typeof(GetURLRedirectionSettingsProc), typeof(GetURLRedirectionSettingsProcModel), APIVersion.v5)]
	public class GetURLRedirectionSettingsProc : BaseGetURLRedirectionSettingsProc<GetURLRedirectionSettingsProcModel>
	{
		public GetURLRedirectionSettingsProc(IContext context) : base(context)
		{
		}
	}
}
