/*
 * Gets and sets CostInsightsSettings, either from the implementation's own source or from a
 * supplied JObject; the getters take an optional flag that defaults to true.
 */
using CostInsights.Domain.DTOs.CostInsightsSettings;
using Newtonsoft.Json.Linq;

namespace CostInsights.API.Interfaces
{
    public interface ICostInsightsConfiguration
    {
        CostInsightsSettings GetSettings(bool shouldSerializeSettings = true);

        CostInsightsSettings GetSettings(JObject costInsightsSettingsJObj, bool shouldSerializeSettings = true);

        void SetSettings(CostInsightsSettings costInsightsSettings);

        void SetSettings(JObject costInsightsSettingsJObj);
    }
}
