/*
 * Snapshot of a provider's cost retrieval in progress: finished tasks, retrieval date, per-pool
 * resource ids, disk and VM prices, Azure cost rows and the cache records built from them.
 */
using CostInsights.Domain.Aggregates.AzureAggregate;
using CostInsights.Domain.Attributes;
using CostInsights.Domain.Enums;
using System.Collections.Generic;

namespace CostInsights.Domain.DTOs
{
    public class CostsRuntimeData
    {
        public CostsRuntimeTasks CompletedTasks { get; set; }
        public string DateOfDataRetrieval { get; set; }
        /// <summary>
        /// Keyed by host pool; LogObject prints every id here with its subscription segment masked.
        /// </summary>
        [AzureResourceId]
        public Dictionary<string, List<string>> ResourceIds { get; set; }
        public IEnumerable<AzureManagedDiskData> DiskPrices { get; set; }
        public IEnumerable<AzureCostsQueryResult> AzureCosts { get; set; }
        public IEnumerable<VMPrice> VMPrice { get; set; }
        public IEnumerable<CostInsightsCacheDto> CostInsightsCache { get; set; }
    }
}
