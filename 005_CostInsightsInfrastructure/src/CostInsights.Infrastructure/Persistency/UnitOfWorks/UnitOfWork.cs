/*
 * Runs the daily cost-insights calculation for each AVD Azure provider and ends by committing the
 * EF context. For each provider it gets host pool resource IDs, managed disk prices, Azure costs
 * and VM types with prices, aggregates the costs into one cache DTO per host pool, adds RAS
 * savings and session activity, and saves. Every step first asks the runtime data manager for a
 * stored result and only queries Azure, the helper or the repositories when none exists. It then
 * records its output with UpdateStatusAndData, so a retried run resumes where it stopped. The
 * steps must run in this order because each consumes the previous outputs, and any failed step
 * makes the provider count as failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using CostInsights.Domain.Aggregates.AzureAggregate;
using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using CostInsights.Domain.DTOs;
using CostInsights.Domain.DTOs.HostPools;
using CostInsights.Domain.Enums;
using CostInsights.Domain.Extensions;
using CostInsights.Infrastructure.Azure;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.Tokens;

namespace CostInsights.Infrastructure.Persistency.UnitOfWorks;

/// <summary>
/// Unit of work that ties the repositories, the helper and the shared runtime data manager to one
/// database context.
/// </summary>
public class UnitOfWork : IUnitOfWork
{
    /// <summary>
    /// Nothing is persisted until CommitAsync runs, which in this class is reached only through
    /// SaveToDB at the end of a provider's pipeline.
    /// </summary>
    private readonly CostInsightsContext _dbContext;
    private readonly IProviderRepository _providerRepository;
    private readonly ICostInsightsCacheRepository _costInsightsRepository;
    private readonly IAzureRepository _azureRepository;
    private readonly IHostPoolRepository _hostPoolRepository;
    /// <summary>
    /// Holds per-provider progress and the stored result of each CostsRuntimeTasks step; every step
    /// reads and writes it through the RuntimeDataManager property.
    /// </summary>
    private readonly IRuntimeDataManager _hpCostsRuntimeManager;
    private readonly UnitOfWorkHelper _unitOfWorkHelper;
    private readonly IRDSessionRepository _rdSessionRepository;
    private readonly ICostsRuntimeDataLogger _costsRuntimeDataLogger;
    private readonly ILogger<UnitOfWork> _logger;

    public UnitOfWork(
        CostInsightsContext dbContext,
        IProviderRepository providerRepository,
        ICostInsightsCacheRepository costInsightsRepository,
        IAzureRepository azureRepository,
        IHostPoolRepository hostPoolRepository,
        IRuntimeDataManager hpCostsRuntimeManager,
        UnitOfWorkHelper unitOfWorkHelper,
        IRDSessionRepository rdSessionRepository,
        ICostsRuntimeDataLogger costsRuntimeDataLogger,
        ILogger<UnitOfWork> logger)
    {
        _dbContext = dbContext;
        _providerRepository = providerRepository;
        _costInsightsRepository = costInsightsRepository;
        _azureRepository = azureRepository;
        _hostPoolRepository = hostPoolRepository;
        _hpCostsRuntimeManager = hpCostsRuntimeManager;
        _unitOfWorkHelper = unitOfWorkHelper;
        _rdSessionRepository = rdSessionRepository;
        _costsRuntimeDataLogger = costsRuntimeDataLogger;
        _logger = logger;
    }

    public ICostsRuntimeDataLogger CostsRuntimeDataLogger
    {
        get { return _costsRuntimeDataLogger; }
    }

    public IRuntimeDataManager RuntimeDataManager
    {
        get { return _hpCostsRuntimeManager; }
    }
    
    /// <summary>
    /// With the default token, the save cannot be cancelled.
    /// </summary>
    public async Task CommitAsync(CancellationToken cancellationToken = default)
    {
        await _dbContext.SaveChangesAsync(cancellationToken);
    }

    /// <summary>
    /// Loads the AVD Azure providers for dateAt and runs the pipeline for each provider that
    /// ManageProvider does not mark as skippable. Runtime data is initialized from the providers
    /// only when it is empty, so data already present from an earlier attempt is kept. Returns
    /// false if any provider failed, but the remaining providers are still processed.
    /// </summary>
    public async Task<bool> CreateCostInsight(DateTime dateAt)
    {
        // Get AVD Azure Providers
        var providers = await _providerRepository.GetAVDAzureProviders(dateAt);

        if (RuntimeDataManager.ProvidersData.IsNullOrEmpty())
        {
            RuntimeDataManager.InitializeProvidersData(providers);
        }
        // Stays true unless at least one provider's pipeline returns false; a failure never stops
        // the loop.
        var overallResult = true;

        // Iterate over all providers and retrieve the CIData
        foreach (var provider in providers)
        {
            //Manages runtime data, returns true if provider should be skipped because data exists
            if (!RuntimeDataManager.ManageProvider(provider))
            {
                if (!await GetHostPoolsCostsFromAzure(provider, dateAt))
                {
                    overallResult = false;
                    // If there is no current provider data, the retry count is not incremented,
                    // but the status is still set to Failed.
                    RuntimeDataManager.GetCurrentProviderData()?.IncrementRetryCount();
                    RuntimeDataManager.UpdateCostRetrievalStatus(CostRetrievalStatus.Failed);
                }
            }
        }

        return overallResult;
    }

    /// <summary>
    /// Per-provider pipeline. It returns true without saving when the provider has no host pools or
    /// no components, because there is nothing to compute. It returns false as soon as disk prices,
    /// costs, VM types, aggregated caches or RAS savings come back empty. Only a run that reaches
    /// the end saves and sets CompletedSuccessfully.
    /// </summary>
    public async Task<bool> GetHostPoolsCostsFromAzure(ProviderDto provider, DateTime dateAt)
    {
        //store the date at when the script is to run.
        var dateDataRetrieved = dateAt.ToShortDateString();
        // Stores the run date as a short date string under the DateOfDataRetrieval key.
        RuntimeDataManager.UpdateRuntimeData("DateOfDataRetrieval", dateDataRetrieved);
        // Get HostPools
        var hostpoolsWithResourceIds = await GetResourceIDs(provider.Id, dateAt);

        if (hostpoolsWithResourceIds == null || hostpoolsWithResourceIds.Count == 0)
        {
            _logger.LogWarning("No hostpools found. Skipping further processing of provider {providerName}!", provider.Name);
            return true;
        }

        //Create collections to request prices for VMs, ManagedDisks and costs for components.
        var componentIds = hostpoolsWithResourceIds?.Values?.SelectMany(str => str);
        if (componentIds == null || !componentIds.Any())
        {
            _logger.LogWarning("No components found. Skipping further processing of provider {providerName}!", provider.Name);
            return true;
        }

        // Connection details come from the current provider and must be set before the three Azure
        // queries below.
        _azureRepository.TrySetAzureConnectionDetails(new AzureConnectionDetails(provider));
        var diskPrices = await GetDiskPricesAsync(componentIds, dateAt);
        if (diskPrices == null || !diskPrices.Any())
        {
            _logger.LogError("No managed disk prices found. Skipping further processing of provider {providerName}!", provider.Name);
            return false;
        }

        var hostPoolCosts = await GetAzureCostsAsync(componentIds, dateAt);
        if (hostPoolCosts == null || !hostPoolCosts.Any())
        {
            _logger.LogError("No Azure costs found. Skipping further processing of provider {providerName}!", provider.Name);
            return false;
        }

        var vmTypes = await GetVMsTypesAsync(componentIds);
        if (vmTypes == null || !vmTypes.Any())
        {
            _logger.LogError("No VM types prices where found. Skipping further processing of provider {providerName}!", provider.Name);
            return false;
        }

        //Aggregate costs
        var costInsightsCaches = AggregateCosts(hostPoolCosts, hostpoolsWithResourceIds, vmTypes, dateAt);
        if (costInsightsCaches == null || !costInsightsCaches.Any())
        {
            _logger.LogError("No Cost Insights Cache were generated. Skipping further processing of provider {providerName}!", provider.Name);
            return false;
        }

        // Get the ones from DB matching by Ids
        var hostPools = await _hostPoolRepository.GetHostPoolsByIds(hostpoolsWithResourceIds.Keys);

        var populated = await PopulateRASSavings(hostpoolsWithResourceIds, hostPools, costInsightsCaches, diskPrices, vmTypes, dateAt);
        if (!populated)
        {
            _logger.LogError("Failed to populate RAS Savings. Skipping further processing of provider {providerName}!", provider.Name);
            return false;
        }
        // Save to DB
        await SaveToDB();
        // We need to only save this file in debug mode.
        if (_logger.IsEnabled(LogLevel.Trace))
        {
            // At Trace level the status is briefly set to NotRunning while the runtime data is
            // written to a file named date (yyyy-MM-dd), provider ID and retry count joined by
            // underscores. The retry count part is empty when there is no current provider data.
            RuntimeDataManager.UpdateCostRetrievalStatus(CostRetrievalStatus.NotRunning);
            CostsRuntimeDataLogger.SaveDataToFile(
                $"{dateAt.ToString("yyyy-MM-dd")}_{provider.Id}_{RuntimeDataManager.GetCurrentProviderData()?.RetryCount}",
                RuntimeDataManager.ProvidersData, true);
        }
        // Overwrites any status set above, so a successful run always ends as
        // CompletedSuccessfully.
        RuntimeDataManager.UpdateCostRetrievalStatus(CostRetrievalStatus.CompletedSuccessfully);
        return true;
    }

    /// <summary>
    /// Returns a map from host pool ID to the IDs of its resources. The stored ResourceIds result
    /// is reused when it is non-empty; otherwise the helper builds the map for the provider and
    /// date, and the map is recorded even if it is empty.
    /// </summary>
    public async Task<Dictionary<string, List<string>>> GetResourceIDs(string providerId, DateTime dateAt)
    {
        var hostpoolsWithResourceIds = RuntimeDataManager.GetRuntimeData(CostsRuntimeTasks.ResourceIds)?.ResourceIds;

        // Get ResourceIds from Azure if not from File
        if (hostpoolsWithResourceIds == null || hostpoolsWithResourceIds.Count == 0)
        {
            hostpoolsWithResourceIds = await _unitOfWorkHelper.GetHostPoolHostsAsync(providerId, dateAt);
            // Update Runtime Data
            RuntimeDataManager.UpdateStatusAndData(CostsRuntimeTasks.ResourceIds, hostpoolsWithResourceIds);
        }

        return hostpoolsWithResourceIds;
    }

    /// <summary>
    /// Only the disk IDs picked out by FilterDisks are priced; a stored non-empty result skips the
    /// Azure query.
    /// </summary>
    public async Task<IEnumerable<AzureManagedDiskData>> GetDiskPricesAsync(IEnumerable<string> componentIds, DateTime dateAt)
    {
        var diskPrices = RuntimeDataManager.GetRuntimeData(CostsRuntimeTasks.DiskPrices)?.DiskPrices;
        if (diskPrices == null || !diskPrices.Any())
        {
            diskPrices = await _azureRepository.GetManagedDiskPrices(UnitOfWorkHelper.FilterDisks(componentIds), dateAt);
            RuntimeDataManager.UpdateStatusAndData(CostsRuntimeTasks.DiskPrices, diskPrices);
        }

        return diskPrices;
    }

    /// <summary>
    /// Queries costs for all component IDs for dateAt unless a non-empty stored result exists.
    /// </summary>
    public async Task<IEnumerable<AzureCostsQueryResult>> GetAzureCostsAsync(IEnumerable<string> componentIds, DateTime dateAt)
    {
        var hostPoolCosts = RuntimeDataManager.GetRuntimeData(CostsRuntimeTasks.AzureCosts)?.AzureCosts;
        if (hostPoolCosts == null || !hostPoolCosts.Any())
        {
            hostPoolCosts = await _azureRepository.GetAzureCosts(componentIds, dateAt);
            RuntimeDataManager.UpdateStatusAndData(CostsRuntimeTasks.AzureCosts, hostPoolCosts);
        }

        return hostPoolCosts;
    }

    /// <summary>
    /// Only the IDs kept by FilterVMs are sent for VM type and price lookup; VM prices do not
    /// depend on the date here.
    /// </summary>
    public async Task<IEnumerable<VMPrice>> GetVMsTypesAsync(IEnumerable<string> componentIds)
    {
        var vmTypes = RuntimeDataManager.GetRuntimeData(CostsRuntimeTasks.VMPrice)?.VMPrice;
        if (vmTypes == null || !vmTypes.Any())
        {
            vmTypes = await _azureRepository.GetVMTypesAndPrices(UnitOfWorkHelper.FilterVMs(componentIds));
            RuntimeDataManager.UpdateStatusAndData(CostsRuntimeTasks.VMPrice, vmTypes);
        }

        return vmTypes;
    }

    /// <summary>
    /// Builds one CostInsightsCacheDto per host pool and feeds it every cost row whose ResourceId
    /// belongs to that host pool. For example, a host pool with resources vm1 and disk1, plus cost
    /// rows for both, yields one DTO on which CalculateCosts runs twice. Returns null when costs or
    /// the resource map are missing, and returns the stored list unchanged if AggregateCosts
    /// already ran.
    /// </summary>
    public IList<CostInsightsCacheDto> AggregateCosts(IEnumerable<AzureCostsQueryResult> hostPoolCosts,Dictionary<string, List<string>> hostpoolsWithResourceIds,IEnumerable<VMPrice> vmTypes, DateTime dateAt)
    {
        // Check for null collections
        if (hostPoolCosts == null || !hostPoolCosts.Any() || hostpoolsWithResourceIds == null || hostpoolsWithResourceIds.Count == 0)
        {
            _logger.LogError("No hostpool costs or hostpool and resource Ids were provided. Cannot proceed with cost aggregation!");
            return null;
        }

        _logger.LogTrace("Aggregating Costs with the following parameters:");
        _logger.LogTrace("HostPool Costs: {count}\n{hostPoolCosts}", hostPoolCosts.Count(), hostPoolCosts.LogCollection());
        _logger.LogTrace("Hostpools with resource Ids: HostPools: {count}, resource Ids: {count2}\n{hostpoolsWithResourceIds}", hostpoolsWithResourceIds.Keys.Count, hostpoolsWithResourceIds.Values.Count, hostpoolsWithResourceIds.LogAzureIdDictionary());
        _logger.LogTrace("VM Types: {count}\n{vmTypes}", vmTypes?.Count(), vmTypes?.LogCollection());
        _logger.LogTrace("Date At: {dateAt}.", dateAt.ToShortDateString());

        // Copies the stored aggregation into a new list so that it can be returned without
        // recalculating.
        var costInsights = RuntimeDataManager.GetRuntimeData(CostsRuntimeTasks.AggregateCosts)?.CostInsightsCache.ToList();

        if (costInsights == null || costInsights.Count == 0)
        {
            _logger.LogInformation("Aggregating Costs...");
            // Missing VM types only produce a warning: the caches are still built, with an empty
            // VM type string.
            if (vmTypes == null || !vmTypes.Any())
            {
                _logger.LogWarning("No VM types were provided!");
            }

            costInsights = new List<CostInsightsCacheDto>();

            foreach (var item in hostPoolCosts)
            {
                // Check for the resource.
                var hostpoolId = hostpoolsWithResourceIds.FirstOrDefault(h => h.Value.Any(c => c.Equals(item.ResourceId, StringComparison.OrdinalIgnoreCase))).Key;

                // A cost row for a resource outside every host pool is skipped, so its cost is not
                // counted anywhere.
                if (string.IsNullOrEmpty(hostpoolId))
                {
                    _logger.LogWarning("Did not find any resources with Id {item.ResourceId}", item.ResourceId);
                    continue;
                }

                // Get the CICache for the resource.
                var costInsightForHostPool = costInsights.FirstOrDefault(c => c.HostPoolId.Equals(hostpoolId, StringComparison.OrdinalIgnoreCase));

                var vmTypesOfHostPool = new HashSet<string>();

                // If no cache was found, create one and continue with the calculation.
                if (costInsightForHostPool == null)
                {
                    // VM types are gathered only when a host pool's DTO is first created. The
                    // distinct types of its resources are joined with ", " into the DTO.
                    foreach (var resource in hostpoolsWithResourceIds[hostpoolId])
                    {
                        // Get the vm type for the resource if it's not a adding to the vmTypesOfHostPool list.
                        var vmType = vmTypes?.FirstOrDefault(vm => vm.VMData.ResourceId.Equals(resource, StringComparison.OrdinalIgnoreCase))?.VMData.VMType;

                        if (!string.IsNullOrEmpty(vmType) && !vmTypesOfHostPool.Contains(vmType))
                        {
                            vmTypesOfHostPool.Add(vmType);
                        }
                    }

                    // Cost inight cache was not found, create a new one.
                    costInsightForHostPool = new CostInsightsCacheDto(hostpoolId, dateAt, string.Join(", ", vmTypesOfHostPool));
                    
                    // Add to the list of cost insights
                    costInsights.Add(costInsightForHostPool);
                }

                // Runs for every matched row, including the one that created the DTO, so each row
                // adds to its host pool's totals.
                costInsightForHostPool.CalculateCosts(item);
            }

            // Update the ones from the RuntimeData
            RuntimeDataManager.UpdateStatusAndData(CostsRuntimeTasks.AggregateCosts, costInsights);
        }

        return costInsights;
    }

    /// <summary>
    /// Adds RAS savings and the first daily activity record to each aggregated cache, then passes
    /// the caches to the cache repository. It needs the resource map, the database host pools, the
    /// caches, and at least one of disk prices or VM types. The commit itself happens afterwards in
    /// SaveToDB.
    /// </summary>
    public async Task<bool> PopulateRASSavings(Dictionary<string, List<string>> hostpoolResourcesIds, IEnumerable<HostPoolDto> hostPools, IEnumerable<CostInsightsCacheDto> costInsightsCaches, IEnumerable<AzureManagedDiskData> diskPrices, IEnumerable<VMPrice> vmTypes, DateTime dateAt)
    {
        if (hostpoolResourcesIds.IsNullOrEmpty())
        {
            _logger.LogError("No HostPool resource Ids were provided. Cannot proceed with RAS Savings population!");
            return false;
        }

        if (hostPools.IsNullOrEmpty())
        {
            _logger.LogError("No HostPools were provided. Cannot proceed with RAS Savings population!");
            return false;
        }

        // Either disk prices or VM types may be empty, but not both.
        if (costInsightsCaches.IsNullOrEmpty() || (diskPrices.IsNullOrEmpty() && vmTypes.IsNullOrEmpty()))
        {
            _logger.LogTrace("Cost Insights Caches:{costInsightsCaches}", costInsightsCaches?.LogCollection());
            _logger.LogTrace("Disk Prices:{diskPrices}", diskPrices?.LogCollection());
            _logger.LogTrace("VM Types:{vmTypes}", vmTypes?.LogCollection());
            _logger.LogError("Missing data. Cannot proceed with RAS Savings population!");
            return false;
        }

        _logger.LogTrace("{methodName} params:", nameof(PopulateRASSavings));
        _logger.LogTrace("Hostpool Resources Ids: {hostpoolResourcesIds}", hostpoolResourcesIds.LogAzureIdDictionary());
        _logger.LogTrace("HostPools: {hostPools}", hostPools.LogCollection());
        _logger.LogTrace("Cost Insights Caches:{costInsightsCaches}", costInsightsCaches.LogCollection());
        _logger.LogTrace("Date At: {dateAt}.", dateAt.ToShortDateString());

        var costInsightsCacheDtos = RuntimeDataManager.GetRuntimeData(CostsRuntimeTasks.PopulateRASSavings)?.CostInsightsCache;

        // A stored result replaces the caches passed in, so the saved values are written again
        // without recalculating.
        if (costInsightsCacheDtos != null)
        {
            costInsightsCaches = costInsightsCacheDtos;
        }
        else
        {
            // Fill up missing info in the CostInsightsCache
            foreach (var cache in costInsightsCaches)
            {
                // Get the resources IDs
                var resourcesIds = hostpoolResourcesIds[cache.HostPoolId];

                _logger.LogTrace("Attempting to retrieve HostPool with Id {hostPoolId}", cache.HostPoolId);
                // Matches host pool IDs with an exact, case-sensitive comparison, unlike the
                // case-insensitive matching during aggregation.
                var hostPool = hostPools.FirstOrDefault(hp => hp.Id.Equals(cache.HostPoolId));

                if (hostPool == null)
                {
                    _logger.LogError("No HostPool. Skipping RAS Savings population!");
                    // One missing host pool aborts the whole provider before any cache is recorded
                    // or passed to the repository.
                    return false;
                }

                // Calculate RAS Savings
                var rasSavings = await _unitOfWorkHelper.GetRASSavings(resourcesIds, hostPool, diskPrices, vmTypes, dateAt);

                // Fill up session count
                var hostPoolDailyActivityData = await _rdSessionRepository.GetHostPoolDailyActivityAsync(cache.HostPoolId, dateAt);
                // Only the first activity record is used; null is passed on when there is none.
                var hostPoolDailyActivityDto = hostPoolDailyActivityData?.FirstOrDefault();

                cache.Populate(rasSavings, hostPoolDailyActivityDto);
            }
            
            // Records the populated caches so that a retry skips the savings and activity queries.
            RuntimeDataManager.UpdateStatusAndData(CostsRuntimeTasks.PopulateRASSavings, costInsightsCaches);
        }
        
        // Runs for both computed and stored caches, so a retry hands the same data to the
        // repository again before SaveToDB.
        await _costInsightsRepository.AddOrUpdateRange(costInsightsCaches);
        return true;
    }

    /// <summary>
    /// Commits only if the SaveToDB task is not already marked complete, then marks it with no data
    /// so that a resumed run does not commit a second time.
    /// </summary>
    public async Task SaveToDB()
    {
        if (!RuntimeDataManager.CheckCompletedTasks(CostsRuntimeTasks.SaveToDB))
        {
            await CommitAsync();
            RuntimeDataManager.UpdateStatusAndData(CostsRuntimeTasks.SaveToDB, null);
        }
    }
}
