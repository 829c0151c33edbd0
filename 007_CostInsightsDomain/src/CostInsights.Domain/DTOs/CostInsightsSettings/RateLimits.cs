/*
 * Global and logon rate limits, defaulting to 50 permits per window of 10 and 4 per window of 300.
 */
namespace CostInsights.Domain.DTOs.CostInsightsSettings
{
    public class RateLimits
    {
        public RateLimit.RateLimitDTO Global { get; set; }
        public RateLimit.RateLimitDTO Logon { get; set; }

        public RateLimits()
        {
            Global = new RateLimit.RateLimitDTO(10, 50);
            Logon = new RateLimit.RateLimitDTO(300, 4);
        }
    }
}
