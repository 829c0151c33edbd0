/*
 * Single currency setting, FromCurrency, with no default value.
 */
namespace CostInsights.Domain.DTOs.CostInsightsSettings
{
    public class CurrencyConfig
    {
        public string FromCurrency { get; set; }
    }
}
