/*
 * Top-level web administration settings combining Kestrel, the service configuration, logging,
 * routes, rate limits and AllowedHosts, which defaults to "*". A call written as new
 * WebAdminSettings() binds to the parameterless constructor, which builds the same tree with
 * Kestrel using its default of true for the password flag.
 */
using System.Xml;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels.WebAdminSettConfig
{
  public class WebAdminSettings : RASBaseGenericObj
  {
		public KestrelConfig Kestrel { get; set; }
		public WebAdminServiceConfig WebAdminService { get; set; }
		public LoggingSettings Logging { get; set; }
		public OcelotSettings Routes { get; set; }
    public RateLimits RateLimits { get; set; }
    public string AllowedHosts { get; set; }  = "*";
    
    public WebAdminSettings()
    {
			Kestrel = new KestrelConfig();
			WebAdminService = new WebAdminServiceConfig();
			Routes = new OcelotSettings();
			Logging = new LoggingSettings();
      RateLimits = new RateLimits();
		}
		public WebAdminSettings(bool shouldSerializePassword = true)
    {
			Kestrel = new KestrelConfig(shouldSerializePassword);
			WebAdminService = new WebAdminServiceConfig();
			Routes = new OcelotSettings();
			Logging = new LoggingSettings();
      RateLimits = new RateLimits();
		}

    /// <summary>
    /// Only Kestrel changes and changes to the service's WebConsole or REST sections trigger a
    /// restart; logging, routes, rate limits and AllowedHosts are not compared.
    /// </summary>
    internal bool ShouldRestart(WebAdminSettings other)
    {
      if (Kestrel.ShouldRestart(other.Kestrel) || WebAdminService.ShouldRestart(other.WebAdminService))
        return true;
      return false;
    }

    internal override string GetObjectTableDesc()
    {
      return "RAS Web Administration Service settings";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}
