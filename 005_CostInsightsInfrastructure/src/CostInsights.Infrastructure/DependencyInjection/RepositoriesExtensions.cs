/*
 * Registers repository implementations with scoped lifetime, in two groups: those tied to the
 * historical database and those common to all hosts. A host calls whichever groups it needs, and
 * each resolved repository is shared by every consumer within one scope.
 */
using CostInsights.Infrastructure.Interfaces;
using CostInsights.Infrastructure.Repositories;
using CostInsights.Infrastructure.Validation;
using Microsoft.Extensions.DependencyInjection;

namespace CostInsights.Infrastructure.DependencyInjection;

public static class RepositoriesExtensions
{
	public static void AddHistoricalDBRepositories(this IServiceCollection services)
	{
		services.AddScoped<IHostPoolRepository, HostPoolRepository>();
		services.AddScoped<IHostPoolActionRepository, HostPoolActionRepository>();
		services.AddScoped<ICostInsightsCacheRepository, CostInsightsCacheRepository>();
		services.AddScoped<IDiskOptimizationRepository, DiskOptimizationRepository>();
		services.AddScoped<IDatabaseRepository, DatabaseRepository>();
		services.AddScoped<IRDSessionRepository, RDSessionRepository>();
		services.AddScoped<IProviderRepository, ProviderRepository>();
		services.AddScoped<IFarmRepository, FarmRepository>();
		services.AddScoped<IProviderDecryptionRepository, ProviderDecryptionRepository>();
		services.AddScoped<IHostRepository, HostRepository>();
	}

	public static void AddCommonRepositories(this IServiceCollection services)
	{
		services.AddScoped<ICurrencyRepository, CurrencyRepository>();
		services.AddScoped<IAzureRepository, AzureRepository>();
		// Registered as its own concrete type, so consumers inject the TokenAuthorization class
		// directly rather than through an interface.
		services.AddScoped<TokenAuthorization, TokenAuthorization>();
	}
}
