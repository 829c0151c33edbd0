/*
 * Registers ASP.NET Core rate limiting with limits read from the RateLimits settings in
 * WebAdminSettings. AddRateLimiting resolves a RateLimiterProvider and uses both of its factories.
 * One is a global fixed-window limiter applied to every request; the other is a "logonLimiter"
 * policy that endpoints opt into, partitioned by client IP. Requests over either limit receive
 * status 429.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.RateLimiting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using RASAdminEngine.Core.OutputModels.WebAdminSettConfig;
using System;
using System.Net.Mime;
using System.Threading.RateLimiting;


public static class RateLimitingExtensions
{
    public static IServiceCollection AddRateLimiting(this IServiceCollection services)
    {
        services.AddSingleton<RateLimiterProvider>();

        services.AddRateLimiter(options =>
        {
            // Builds a provider from the registrations made so far, to reach the
            // RateLimiterProvider singleton while the options are configured.
            var provider = services.BuildServiceProvider().GetRequiredService<RateLimiterProvider>();
            options.GlobalLimiter = PartitionedRateLimiter.Create<HttpContext, string>(
                provider.CreateGlobalLimiter());
            options.AddPolicy("logonLimiter", provider.CreateLogonLimiter());
            options.RejectionStatusCode = 429; // Too many Requests
        });

        return services;
    }
}

public class RateLimiterProvider
{
    private readonly IOptionsMonitor<WebAdminSettings> _configMonitor;

    public RateLimiterProvider(IOptionsMonitor<WebAdminSettings> configMonitor)
    {
        _configMonitor = configMonitor;
    }
    public Func<HttpContext, RateLimitPartition<string>> CreateGlobalLimiter()
    {
        return context =>
        {
            var globalRL = _configMonitor.CurrentValue.RateLimits.Global;
            // The constant key puts every request into one partition, so all clients share a
            // single window.
            return RateLimitPartition.GetFixedWindowLimiter("global", _ =>
                CreateRateLimiterOptions(globalRL));
        };
    }

    public Func<HttpContext, RateLimitPartition<string>> CreateLogonLimiter()
    {
        return context =>
        {
            // Connections with no remote address are all counted together under "unknown".
            var clientIp = context.Connection.RemoteIpAddress?.ToString() ?? "unknown";
            var logonRL = _configMonitor.CurrentValue.RateLimits.Logon;

            return RateLimitPartition.GetFixedWindowLimiter(
                clientIp,
                _ => CreateRateLimiterOptions(logonRL)
            );
        };
    }

    /// <summary>
    /// Maps configured values onto a fixed window, with Window given in seconds. For example,
    /// PermitLimit 5, Window 60 and QueueLimit 0 allow five requests per 60 seconds and reject the
    /// sixth at once. QueueProcessingOrder is cast by numeric value, so the settings enum must keep
    /// the library's numbering.
    /// </summary>
    private static FixedWindowRateLimiterOptions CreateRateLimiterOptions(RateLimit rateLimit)
    {
        return new FixedWindowRateLimiterOptions
        {
            PermitLimit = rateLimit.PermitLimit,
            Window = TimeSpan.FromSeconds(rateLimit.Window),
            QueueProcessingOrder = (System.Threading.RateLimiting.QueueProcessingOrder)rateLimit.QueueProcessingOrder,
            QueueLimit = rateLimit.QueueLimit
        };
    }
}
