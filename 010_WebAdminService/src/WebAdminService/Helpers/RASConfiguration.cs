/*
 * Holds a license server name, null until set, and GetRASServer returns it unchanged.
 */
using RASAdminEngine.Core.Interface;

namespace WebAdminService.Helpers
{
    internal class RASConfiguration : IRASConfiguration
    {
        public string LicenseServer { get; set; } = null;

        public string GetRASServer()
        {
            return LicenseServer;
        }
    }
}
