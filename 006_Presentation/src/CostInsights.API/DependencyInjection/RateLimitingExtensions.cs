/*
 * Turns on ASP.NET Core rate limiting, with a global limiter and a "logonLimiter" policy both
 * built by RateLimiterProvider, and rejects requests over the limit with status 429.
 */
using CostInsights.API.Helpers;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.RateLimiting;
using Microsoft.Extensions.DependencyInjection;
using System.Threading.RateLimiting;

namespace CostInsights.API.DependencyInjection
{
    public static class RateLimitingExtensions
    {
        public static IServiceCollection AddRateLimiting(this IServiceCollection services)
        {
            services.AddSingleton<RateLimiterProvider>();
            services.AddRateLimiter(options =>
            {
                RateLimiterProvider rateLimiterProvider = services.BuildServiceProvider().GetRequiredService<RateLimiterProvider>();
                // The global limiter is chained with any endpoint policy, so a Logon request must
                // get a permit from both the global limiter and logonLimiter.
                options.GlobalLimiter = PartitionedRateLimiter.Create<HttpContext, string>(rateLimiterProvider.CreateGlobalLimiter());
                options.AddPolicy("logonLimiter", rateLimiterProvider.CreateLogonLimiter());
                options.RejectionStatusCode = 429; // Too Many Requests
            });
            return services;
        }
    }
}
