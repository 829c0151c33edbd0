/*
 * Root settings object for the service, grouping logging, web server, database, Azure retrieval,
 * currency and rate-limit sections. The constructor creates every nested section, so each is
 * non-null until replaced. UseHistoricalDB defaults to true and AllowedHosts to any host.
 */
using CostInsights.Domain.DTOs.RateLimit;

namespace CostInsights.Domain.DTOs.CostInsightsSettings
{
    public class CostInsightsSettings
    {
        public string AllowedHosts { get; set; } = "*";
        public bool UseHistoricalDB { get; set; } = true;
        
        public SerilogConfig Serilog { get; set; }
        public KestrelConfig Kestrel { get; set; }
        public ConnectionStringsConfig ConnectionStrings { get; set; }
        public AzureConfig Azure { get; set; }
        public CurrencyConfig Currency { get; set; }
        public RateLimits RateLimits { get; set; }
        
        public CostInsightsSettings()
        {
            Kestrel = new KestrelConfig();
            ConnectionStrings = new ConnectionStringsConfig();
            Serilog = new SerilogConfig();
            Azure = new AzureConfig();
            Currency = new CurrencyConfig();
            RateLimits = new RateLimits();
        }
    }
}
