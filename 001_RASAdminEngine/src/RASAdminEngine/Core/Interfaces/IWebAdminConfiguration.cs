using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.WebAdminSettConfig;

namespace RASAdminEngine.Core.Interfaces
{
    /// <summary>
    /// Settings can be read and written either as the WebAdminSettings model or as a raw Newtonsoft
    /// JObject. Both GetSettings overloads default shouldSerializeSettings to true, so pass false
    /// explicitly to skip it. The RAS server list goes in and out as a single string.
    /// UpdateLicensingServer takes the promoted broker IP, and UpdatePerfMonHost takes the whole
    /// PerformanceMonitorSettings.
    /// </summary>
    public interface IWebAdminConfiguration
    {
        /// <summary>
        /// Gets the values of the fields of the Web Admin Settings.
        /// </summary>
        /// <param name="shouldSerializeSettings">Indicates whether to serialize the settings values.</param>
        /// <returns></returns>
        WebAdminSettings GetSettings(bool shouldSerializeSettings = true);

        /// <summary>
        /// Gets the values of the fields of the Web Admin Settings.
        /// </summary>
        /// <param name="webAdminSettingsJObj"></param>
        /// <param name="shouldSerializeSettings">Indicates whether to serialize the settings values.</param>
        /// <returns></returns>
        WebAdminSettings GetSettings(JObject webAdminSettingsJObj, bool shouldSerializeSettings = true);

        /// <summary>
        /// Sets the values of the fields of the Web Admin Settings.
        /// </summary>
        /// <param name="webAdminSettings"></param>
        void SetSettings(WebAdminSettings webAdminSettings);

        /// <summary>
        /// Sets the values of the fields of the Web Admin Settings.
        /// </summary>
        /// <param name="webAdminSettingsJObj"></param>
        void SetSettings(JObject webAdminSettingsJObj);

        /// <summary>
        /// Gets the list of RAS servers.
        /// </summary>
        /// <returns></returns>
        string GetRASServers();

        /// <summary>
        /// Sets the list of RAS servers.
        /// </summary>
        /// <param name="servers"></param>
        void SetRASServers(string servers);

        /// <summary>
        /// Updates the configured licensing server
        /// </summary>
        /// <param name="promotedBrokerIP"></param>
        void UpdateLicensingServer(string promotedBrokerIP);

        /// <summary>
        /// Updates the server host for perfmon data collection
        /// </summary>
        /// <param name="perfMonSett"></param>
        void UpdatePerfMonHost(PerformanceMonitorSettings perfMonSett);
    }
}
