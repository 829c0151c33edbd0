/*
 * Holds log levels keyed by category name. A new instance starts with one entry, "Default" mapped
 * to "None", which callers can change or extend.
 */
using System.Collections.Generic;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels.WebAdminSettConfig
{
	public class WebAdminLoggingProviderSettings : RASBaseGenericObj
	{
		public Dictionary<string, string> LogLevel { get; set; }

		public WebAdminLoggingProviderSettings()
    {
			LogLevel = new Dictionary<string, string>{
				{"Default", "None"}
			}; 
    }

		internal override string GetObjectTableDesc()
		{
			return "Logging Provider Config";
		}
  }
}
