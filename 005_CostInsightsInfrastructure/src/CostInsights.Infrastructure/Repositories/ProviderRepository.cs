using AutoMapper;
using CostInsights.Domain.DTOs;
using CostInsights.Domain.DTOs.Enums;
using CostInsights.Domain.Extensions;
using CostInsights.Infrastructure.Interfaces;
using CostInsights.Infrastructure.Persistency;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace CostInsights.Infrastructure.Repositories;

/// <summary>
/// Provides methods to retrieve provider-related subscription information from a database context.
/// </summary>
/// <remarks>The ProviderRepository class is designed to interact with a database context to fetch provider
/// subscription details. It relies on an ICIDbContext for database operations and an IMapper for
/// object mapping.</remarks>
/// <param name="dbContext">The database context used for accessing provider data. This context must implement the ICIDbContext interface.
/// Cannot be null.</param>
/// <param name="mapper">The mapper instance used to map between data models and DTOs. Cannot be null.</param>
/// <param name="logger">The logger instance used for logging operations within the repository. Cannot be null.</param>
public class ProviderRepository(ICIDbContext dbContext, IMapper mapper, ILogger<ProviderRepository> logger) : IProviderRepository
{
    /// <summary>
    /// GetAVDAzureProviders filters by credential type after the stored procedure result is fully
    /// loaded. Every returned row is read from the database, but only EntraID rows are mapped.
    /// Interpolated values reach the procedure as parameters.
    /// </summary>
    private ICIDbContext _dbContext = dbContext;
    /// <summary>
    /// A map from the Provider entity to ProviderDto must be configured. Mapping runs over the
    /// filtered sequence, so an empty filter result gives an empty collection.
    /// </summary>
    private IMapper _mapper = mapper;
    private ILogger<ProviderRepository> _logger = logger;

    /// <summary>
    /// Asynchronously retrieves subscription information for providers associated with Azure Virtual Desktop (AVD).
    /// </summary>
    /// <remarks>This method retrieves provider subscription data from the database context using a
    /// stored procedure. It filters providers whose credentials are of type <see
    /// cref="CredentialType.EntraID"/>. The results are then mapped to <see cref="ProviderDto"/>
    /// objects.</remarks>
    /// <param name="dateAt">The date for which the subscription information is retrieved. If null, defaults to the stored procedure's
    /// default behavior.</param>
    /// <returns>An asynchronous task that represents the operation. The task result contains an <see
    /// cref="IEnumerable{ProviderDto}"/> representing the provider subscriptions. If no providers are found, the
    /// collection will be empty.</returns>
    public async Task<IEnumerable<ProviderDto>> GetAVDAzureProviders(DateTime? dateAt = null)
    {
        // we are calling a sp sp_GetCostInsightsSubscriptions
        var providers = await _dbContext.FromSqlAsync(
            _dbContext.Providers,
            $"EXEC dbo.sp_GetCostInsightsSubscriptions @DateAt = {dateAt}"
        );

        // providers with credential type should only appear once in the result set
        // many could be assigned to the group
        return _mapper.Map<IEnumerable<ProviderDto>>(providers.Where(d => d.CredentialType == CredentialType.EntraID));
    }
}
