/*
 * Groups the console, REST, RAS server and session settings into one configuration object.
 */
using RASAdminEngine.Core.Interface;

namespace WebAdminService.Helpers
{
    internal class WebAdminServiceConfig
    {
        public WebConsoleConfig WebConsole { get; set; }
        public RESTConfig REST { get; set; }
        public RASConfiguration RASServer { get; set; }
        public SessionConfiguration Session { get; set; }

        /// <summary>
        /// Each section starts with its defaults, so a new instance has no null sections.
        /// </summary>
        public WebAdminServiceConfig()
        {
            WebConsole = new WebConsoleConfig();
            REST = new RESTConfig();
            RASServer = new RASConfiguration();
            Session = new SessionConfiguration();
        }
    }
}
