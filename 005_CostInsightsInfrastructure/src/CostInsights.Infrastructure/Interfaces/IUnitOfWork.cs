/*
 * Coordinates cost gathering for a date and exposes the runtime data logger and manager. The types
 * chain: the resource-id map, Azure costs and VM types feed AggregateCosts, whose cache entries go
 * with host pools and disk prices into PopulateRASSavings, before CommitAsync or SaveToDB persist
 * the results.
 */
using CostInsights.Domain.Aggregates.AzureAggregate;
using CostInsights.Domain.DTOs;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface IUnitOfWork
    {
        ICostsRuntimeDataLogger CostsRuntimeDataLogger { get; }
        IRuntimeDataManager RuntimeDataManager { get; }
        Task CommitAsync(CancellationToken cancellationToken = default);
        Task<bool> CreateCostInsight(DateTime dateAt);
        Task<bool> GetHostPoolsCostsFromAzure(ProviderDto provider, DateTime dateAt);
        Task<Dictionary<string, List<string>>> GetResourceIDs(string providerId, DateTime dateAt);
        Task<IEnumerable<AzureManagedDiskData>> GetDiskPricesAsync(IEnumerable<string> diskIds, DateTime dateAt);
        Task<IEnumerable<AzureCostsQueryResult>> GetAzureCostsAsync(IEnumerable<string> componentIds, DateTime dateAt);
        Task<IEnumerable<VMPrice>> GetVMsTypesAsync(IEnumerable<string> componentIds);
        /// <summary>
        /// Synchronous, unlike the fetch methods around it: it combines results that were already
        /// fetched into cache entries for dateAt.
        /// </summary>
        IList<CostInsightsCacheDto> AggregateCosts(IEnumerable<AzureCostsQueryResult> hostPoolCosts, Dictionary<string, List<string>> hostpoolsWithComponentIds, IEnumerable<VMPrice> vmTypes, DateTime dateAt);
        /// <summary>
        /// Takes the same resource-id map and VM types as AggregateCosts, together with cache
        /// entries of the type it returns, and reports success through a bool.
        /// </summary>
        Task<bool> PopulateRASSavings(Dictionary<string, List<string>> hostpoolResourcesIds, IEnumerable<Domain.DTOs.HostPools.HostPoolDto> hostPools, IEnumerable<CostInsightsCacheDto> costInsightsCaches, IEnumerable<AzureManagedDiskData> diskPrices, IEnumerable<VMPrice> vmTypes, DateTime dateAt);
        Task SaveToDB();
    }
}
