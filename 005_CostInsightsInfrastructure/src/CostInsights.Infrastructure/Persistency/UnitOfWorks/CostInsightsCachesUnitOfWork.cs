/*
 * Turns cached cost records for a time range into per-host-pool cost totals in a requested
 * currency. The unit of work fetches the exchange rate for the currency code, converts the numeric
 * bounds to dates and loads the caches in that range. It passes both to the static helper. The
 * helper groups the caches by HostPoolId, creating one HostPoolCostsDto per distinct id in the
 * order the ids first appear, and folds each cache into that pool's DTO through
 * CalculateHostPoolCosts.
 */
using CostInsights.Domain.Aggregates.AzureAggregate;
using CostInsights.Domain.DTOs;
using CostInsights.Domain.DTOs.HostPools;
using CostInsights.Infrastructure.Extensions;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.Extensions.Logging;

namespace CostInsights.Infrastructure.Persistency.UnitOfWorks;

public class CostInsightsCachesUnitOfWork : ICostInsightsCachesUnitOfWork
{
    private ILogger<CostInsightsCachesUnitOfWork> _logger;
    private ICurrencyRepository _currencyRepository;
    private ICostInsightsCacheRepository _costInsightsCacheRepository;

    #region Constructors
    public CostInsightsCachesUnitOfWork(
        ILogger<CostInsightsCachesUnitOfWork> logger,
        ICurrencyRepository CurrencyRepository,
        ICostInsightsCacheRepository CostInsightsCacheRepository
        )
    {
        _logger = logger;
        _currencyRepository = CurrencyRepository;
        _costInsightsCacheRepository = CostInsightsCacheRepository;
    }
    #endregion

    #region Public Methods
    public async Task<IEnumerable<HostPoolCostsDto>> GetHostPoolCosts(long from, long to, string currencyCode)
    {
        _logger.LogTrace("Retrieving the exchange rate for '{currencyCode}'", currencyCode);
        CurrencyExchangeRate exchangeRate = await _currencyRepository.GetExchangeRate(currencyCode);

        // Both bounds go through ToDateTimeOffset; taking .DateTime keeps the clock time and drops
        // the offset before the range query.
        return CostInsightsCachesUnitOfWorkHelper.CalculateHostPoolCostsFromCostInsightsCache(
            await _costInsightsCacheRepository.GetCostInsightsCaches(from.ToDateTimeOffset(_logger).DateTime, to.ToDateTimeOffset(_logger).DateTime),
            exchangeRate,
            _logger
        );
    }

    #endregion
}

/// <summary>
/// Stateless and working only on caches that are already loaded, so it needs no repository.
/// </summary>
public static class CostInsightsCachesUnitOfWorkHelper
{
    /// <summary>
    /// Calculates HostPool costs from the given cache/s.
    /// </summary>
    /// <param name="caches"></param>
    /// <param name="exchangeRate"></param>
    /// <param name="logger"></param>
    /// <returns></returns>
    public static List<HostPoolCostsDto> CalculateHostPoolCostsFromCostInsightsCache(IEnumerable<CostInsightsCacheDto> caches, CurrencyExchangeRate exchangeRate, ILogger<CostInsightsCachesUnitOfWork> logger)
    {
        logger.LogTrace("Calculating Hostpool costs from Cost Insights caches!");
        List<HostPoolCostsDto> costs = new();

        logger.LogTrace("Going through all {count} cache/s.", caches.Count());
        foreach (var cache in caches)
        {
            // Check whether the HostPool cost already exists
            var hostPool = costs.FirstOrDefault(h => h.Id.Equals(cache.HostPoolId));
            // The flag is captured before the null branch assigns hostPool, so it still tells
            // whether the entry must be appended after its costs are added. Example: caches for
            // pools A, B, A produce two entries, and the second A cache only adds to the existing
            // DTO.
            var isNewHostPool = hostPool is null;
            if (hostPool is null)
            {
                logger.LogTrace("No Hostpool cost found for hostpool {HostPoolId}.\nCreating a new entry!", cache.HostPoolId);
                // A new entry takes its currency code from the rate's To, so every DTO returned
                // carries the same currency code.
                hostPool = new HostPoolCostsDto() { CurrencyCode = exchangeRate.To, Id = cache.HostPoolId };
            }
            else
            {
                logger.LogTrace("HostPoolCost found for hostpool {HostPoolId}.", cache.HostPoolId);
            }

            // Add the costs to the hostpool
            hostPool.CalculateHostPoolCosts(cache, exchangeRate, logger);

            if (isNewHostPool)
            {
                logger.LogTrace("Adding Hostpool costs to list!");
                costs.Add(hostPool);
            }
        }

        return costs;
    }
}
