/*
 * Registers data access and runtime services, with part of the set switched by the required
 * "UseHistoricalDB" setting. When it is true, the CostInsights database, historical repositories,
 * historical services and token authorization are added. Common services and repositories, the
 * runtime-data types, the unit of work and the background workers are added either way.
 */
using CostInsights.Infrastructure.DependencyInjection;
using CostInsights.Infrastructure.Interfaces;
using CostInsights.Infrastructure.Persistency;
using CostInsights.Infrastructure.Validation;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace CostInsights.API.DependencyInjection
{
    public static class DatabaseDependenciesExtensions
    {
        public static void AddDatabaseDependencies(this IServiceCollection services, IConfiguration configuration)  
        {
            // GetRequiredSection throws if the section is absent, and bool.TryParse accepts only
            // "true" or "false" in any letter case, so a value such as "1" or "yes" reaches the
            // exception below.
            if (!bool.TryParse(configuration.GetRequiredSection("UseHistoricalDB")?.Value, out bool useHistorical))
            {
                throw new InvalidOperationException("Failed to Parse UseHistoricalDB value to bool.");
            }

            if (useHistorical)
            {
                services.AddCostInsightsDB(configuration);

                services.AddHistoricalDBRepositories();
                services.AddHistoricalDBServices();

                services.AddScoped<ITokenAuthorization, TokenAuthorization>();
            }

            services.AddCommonServices();

            services.AddCommonRepositories();
            
            services.AddSingleton<IRuntimeDataDirectory, CostsRuntimeDataDirectory>(); // Registering a singleton instance for CostsRuntimeDataDirectory.
            // The logger and manager are scoped, so each scope gets its own instances.
            services.AddScoped<ICostsRuntimeDataLogger, CostsRuntimeDataLogger>();
            services.AddScoped<IRuntimeDataManager, CostsRuntimeDataManager>();
            services.AddUnitOfWork();
            services.AddBackgroundWorkers();
        }   
    }
}
