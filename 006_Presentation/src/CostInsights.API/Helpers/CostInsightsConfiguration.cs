/*
 * Reads appsettings.json from the working directory into a JSON tree, maps it onto
 * CostInsightsSettings, and writes changed settings back into the same file. GetSettings() must
 * run before SetSettings(CostInsightsSettings), because the latter merges into the tree that
 * GetSettings() caches. A static lock serialises the file read and the file write across all
 * instances, while each instance keeps its own cached tree.
 */
using CostInsights.API.Interfaces;
using CostInsights.Domain.DTOs.CostInsightsSettings;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CostInsights.API.Helpers
{
    public class CostInsightsConfiguration : ICostInsightsConfiguration
    {
        private static readonly object objLock = new object();
        /// <summary>
        /// Holds the whole appsettings document from the last GetSettings() call and stays null
        /// until that call.
        /// </summary>
        JObject? appSettingsJsonObj = null;

        public CostInsightsSettings GetSettings(bool shouldSerializeSettings = true)
        {
            string appSettingsJsonFileContent = string.Empty;
            lock (objLock)
            {
                appSettingsJsonFileContent = File.ReadAllText("appsettings.json");
            }
            appSettingsJsonObj = JObject.Parse(appSettingsJsonFileContent);

            var costInsightsSettings = GetSettings(appSettingsJsonObj, true);
            return costInsightsSettings!;
        }

        public CostInsightsSettings? GetSettings(JObject costInsightsSettingsJObj, bool shouldSerializeSettings = true)
        {
            if (costInsightsSettingsJObj == null)
            {
                return null;
            }

            // The whole document is deserialized, so only keys that match CostInsightsSettings
            // members are mapped, and a null result is replaced with default settings.
            CostInsightsSettings? costInsightsSettings = JsonConvert.DeserializeObject<CostInsightsSettings>(costInsightsSettingsJObj.ToString());

            costInsightsSettings ??= new CostInsightsSettings();

            return costInsightsSettings;
        }

        public void SetSettings(CostInsightsSettings costInsightsSettings)
        {
            JObject costInsightsSettingsJsonObj = JObject.FromObject(costInsightsSettings);
            // Each top-level key replaces the matching key in the cached document as a whole
            // subtree, so the file's other top-level sections are kept when it is written back.
            foreach (var (Key, Value) in costInsightsSettingsJsonObj)
            {
                appSettingsJsonObj![Key] = Value;
            }

            SetSettings(appSettingsJsonObj!);
        }

        public void SetSettings(JObject costInsightsSettingsJObj)
        {
            if (costInsightsSettingsJObj == null)
            {
                return;
            }

            lock (objLock)
            {
                File.WriteAllText("appsettings.json", costInsightsSettingsJObj.ToString(Formatting.Indented));
            }
        }
    }
}
