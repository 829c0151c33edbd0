/*
 * Reads the product install time from the 32-bit registry view under LocalMachine. It returns null
 * and logs an error when the time cannot be found.
 */
using CostInsights.API.Interfaces;
using Microsoft.Win32;

namespace CostInsights.API.Helpers
{
    public class OnInstallServiceHelper : IOnInstallServiceHelper
    {
        private ILogger<OnInstallServiceHelper> _logger;

        public OnInstallServiceHelper(ILogger<OnInstallServiceHelper> logger)
        {
            _logger = logger;
        }

        // Get the date from the reg key: 'InstalledOn'
        // if no date is found, return null
        public DateTime? GetOnInstallDate()
        {
            DateTime? installedOn = null;
            // On platforms other than Windows the registry is skipped, so the result is always
            // null.
            if (OperatingSystem.IsWindows())
            {
                using (RegistryKey? key = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Elratix\Setup\CostInsights"))
                {
                    if (key != null)
                    {
                        object? installedOnKey = key.GetValue("InstalledOn");
                        // The value must be a string holding a whole number, read as DateTime
                        // ticks (100-nanosecond units since the start of year 1) with an
                        // unspecified kind.
                        if (installedOnKey != null && long.TryParse((string)installedOnKey, out var dateNumeric))
                        {
                            installedOn = new DateTime(dateNumeric);
                        }
                    }
                }
            }

            if (installedOn == null)
            {
                _logger.LogError("No InstalledOn date found!.");
            }

            return installedOn;
        }
    }
}
