/*
 * Builds the partition functions that the rate limiter middleware calls for each request, with
 * limits read from CostInsightsSettings.RateLimits through IOptionsMonitor. The global function
 * puts every request into one "global" partition. The logon function gives each client IP address
 * its own partition. Both create fixed-window limiters from a RateLimitDTO.
 */
using CostInsights.Domain.DTOs.RateLimit;
using CostInsights.Domain.DTOs.CostInsightsSettings;
using Microsoft.AspNetCore.Http;
using System;
using System.Threading.RateLimiting;
using Microsoft.Extensions.Options;

namespace CostInsights.API.Helpers
{
    public class RateLimiterProvider
    {
        private readonly IOptionsMonitor<CostInsightsSettings> configMonitor;

        public RateLimiterProvider(IOptionsMonitor<CostInsightsSettings> configMonitor)
        {
            this.configMonitor = configMonitor;
        }

        public Func<HttpContext, RateLimitPartition<string>> CreateGlobalLimiter()
        {
            return context =>
            {
                // CurrentValue is read on every call, but the partitioned limiter caches the
                // limiter for each key, so a changed limit takes effect only when a new limiter is
                // created for that key.
                RateLimitDTO globalRL = configMonitor.CurrentValue.RateLimits.Global;
                return RateLimitPartition.GetFixedWindowLimiter(
                       partitionKey: "global",
                       factory: _ => CreateRateLimiterOptions(globalRL));
            };
        }

        public Func<HttpContext, RateLimitPartition<string>> CreateLogonLimiter()
        {
            return context =>
            {
                // Requests without a remote IP address all share the "unknown" partition, and so
                // share one permit budget.
                string ip = context.Connection.RemoteIpAddress?.ToString() ?? "unknown";
                RateLimitDTO logonRL = configMonitor.CurrentValue.RateLimits.Logon;
                return RateLimitPartition.GetFixedWindowLimiter(
                    partitionKey: ip,
                    factory: _ => CreateRateLimiterOptions(logonRL));
            };
        }

        /// <summary>
        /// Window is taken in seconds. For example, PermitLimit 5, Window 60 and QueueLimit 0 allow
        /// five requests per 60-second window for a partition, and a sixth request in that window
        /// is rejected immediately.
        /// </summary>
        private static FixedWindowRateLimiterOptions CreateRateLimiterOptions(RateLimitDTO rateLimit)
        {
            return new FixedWindowRateLimiterOptions
            {
                PermitLimit = rateLimit.PermitLimit,
                Window = TimeSpan.FromSeconds(rateLimit.Window),
                QueueProcessingOrder = rateLimit.QueueProcessingOrder,
                QueueLimit = rateLimit.QueueLimit
            };
        }
    }
}
