/*
 * Groups logging settings under a WebAdmin provider entry, which the constructor creates so it is
 * never null on a new instance.
 */
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels.WebAdminSettConfig
{
	public class LoggingSettings : RASBaseGenericObj
	{
		public WebAdminLoggingProviderSettings WebAdmin { get; set; }

		public LoggingSettings()
		{
			WebAdmin = new WebAdminLoggingProviderSettings();
		}

		internal override string GetObjectTableDesc()
		{
			return "Logging Config";
		}
  }
}
