/*
 * Registers the unit-of-work types and their shared helper with scoped lifetime, so everything
 * resolved within one scope shares one instance of each.
 */
using CostInsights.Infrastructure.Interfaces;
using CostInsights.Infrastructure.Persistency.UnitOfWorks;
using Microsoft.Extensions.DependencyInjection;

namespace CostInsights.Infrastructure.DependencyInjection;

public static class UnitOfWorkExtensions
{
	public static void AddUnitOfWork(this IServiceCollection services)
	{
		// Registered as its concrete type only; consumers depend on the class itself.
		services.AddScoped<UnitOfWorkHelper, UnitOfWorkHelper>();
		services.AddScoped<IUnitOfWork, UnitOfWork>();
		services.AddScoped<ITestConnectionUnitOfWork, TestConnectionUnitOfWork>();
		services.AddScoped<IAvailableCurrenciesUnitOfWork, AvailableCurrenciesUnitOfWork>();
		services.AddScoped<ISessionUnitOfWork, SessionUnitOfWork>();
		services.AddScoped<ICostInsightsCachesUnitOfWork, CostInsightsCachesUnitOfWork>();
		services.AddScoped<ICurrentDataUnitOfWork, CurrentDataUnitOfWork>();
	}
}
