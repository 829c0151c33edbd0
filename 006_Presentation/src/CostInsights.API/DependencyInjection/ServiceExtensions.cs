/*
 * Groups registrations into three extension methods that AddDatabaseDependencies calls: the
 * historical-database host-pool services, the background cost-retrieval workers, and the common
 * services registered in every mode.
 */
using CostInsights.API.Helpers;
using CostInsights.API.Interfaces;
using CostInsights.API.Services;
using CostInsights.API.Services.BackgroundServices;
using CostInsights.API.Services.ReportingDBServices;
using CostInsights.Infrastructure.Azure;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace CostInsights.API.DependencyInjection
{
    public static class ServiceExtensions
    {
        public static void AddHistoricalDBServices(this IServiceCollection services)
        {
            services.AddScoped<IHostPoolService, HostPoolService>();
            services.AddScoped<IHostPoolActionsService, HostPoolActionsService>();
        }

        /// <summary>
        /// Hosted services live as long as the application, so the scoped ICostRetrieval and
        /// IOnInstallServiceHelper must be resolved from a scope and not injected into the workers'
        /// constructors.
        /// </summary>
        public static void AddBackgroundWorkers(this IServiceCollection services)
        {
            services.AddScoped<ICostRetrieval, CostRetrieval>();
            services.AddScoped<IOnInstallServiceHelper, OnInstallServiceHelper>();
            // The host starts hosted services in registration order: the on-install service, then
            // the daily service, then the retry service.
            services.AddHostedService<CostRetrievalOnInstallService>();
            services.AddHostedService<CostRetrievalDailyService>();
            services.AddHostedService<CostRetrievalRetryService>();
        }

        public static void AddCommonServices(this IServiceCollection services)
        {
            services.AddScoped<ICurrencyService, CurrencyService>();
            services.AddScoped<ICostInsightsConfiguration, CostInsightsConfiguration>();

            services.AddScoped<IAzureManager, AzureManager>();
        }
    }
}
