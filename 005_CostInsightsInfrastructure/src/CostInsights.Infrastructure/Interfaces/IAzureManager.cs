/*
 * Contract for working with Azure: storing connection details, building a cost management usage
 * query piece by piece, running it, and fetching prices, disk SKUs, VM data, provider connection
 * checks and the billing currency. The builder methods chain by type: aggregations and a
 * resource-id filter go into SetDataset, its dataset goes into SetQueryDefinition, and that
 * definition plus the subscription scope go into UsageQueryAsync.
 */
using Azure;
using Azure.Core;
using Azure.ResourceManager.CostManagement.Models;
using CostInsights.Domain.Aggregates.AzureAggregate;
using CostInsights.Domain.DTOs;
using CostInsights.Infrastructure.Azure;
using CostInsights.Infrastructure.Extensions;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface IAzureManager
    {
        /// <summary>
        /// Reports through a bool whether the details were accepted, instead of returning them.
        /// </summary>
        bool TrySetAzureConnectionDetails(AzureConnectionDetails azureConnectionDetails);
        ResourceIdentifier SetSubscriptionLevelScope();
        IList<KeyValuePair<string, QueryAggregation>> GetDatasetAggrigations();
        QueryDataset SetDataset(string granularity, IList<KeyValuePair<string, QueryAggregation>> aggregation, IList<QueryGrouping> queryGroupings, QueryFilter filter);
        QueryFilter SetResourceIdQueryFilter(IEnumerable<string> resourceIds);
        QueryDefinition SetQueryDefinition(string metric, string granularity, QueryDataset dataset, QueryTimePeriod timePeriod);
        Task<Response<QueryResult>> UsageQueryAsync(ResourceIdentifier resourceIdentifier, QueryDefinition queryDefinition);
        /// <summary>
        /// Takes the filter as a raw string and returns a concrete List rather than an interface.
        /// </summary>
        Task<List<AzurePrice>> GetPrices(PriceSheetType priceSheetType, string filter);
        /// <summary>
        /// filterCurrency defaults to "USD" when the caller leaves it out.
        /// </summary>
        Task<IList<AzurePrice>> GetManagedDisksPricesAsync(PriceSheetType priceSheetType, IEnumerable<string> locations, string filterCurrency = "USD");
        Task<IList<AzureManagedDiskData>> GetManagedDisksSKUsAsync(IEnumerable<string> diskResourceIds);
        Task<IEnumerable<VMData>> GetVMTypeAsync(IEnumerable<string> vmResourceIds);
        Task<bool> IsProviderConnectionAvailable();
        Task<IEnumerable<ProviderConnectionDetailsDto>> CheckProviderConnections(IEnumerable<ProviderDto> providerDetails);
        Task<string> GetBillingCurrency();
    }
}
