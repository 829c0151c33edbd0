/*
 * Tracks one provider's retrieval status and retry count alongside its runtime data, which starts
 * out empty.
 */
using CostInsights.Domain.Enums;
using System.Text.Json.Serialization;

namespace CostInsights.Domain.DTOs
{
    public class ProviderRuntimeData
    {
        public CostsRuntimeData RuntimeData { get; set; } = new CostsRuntimeData();
        public CostRetrievalStatus CostRetrievalStatus { get; set; }
        
        /// <summary>
        /// JsonInclude lets System.Text.Json restore this private-set count, which code otherwise
        /// changes only through IncrementRetryCount.
        /// </summary>
        [JsonInclude]
        public int RetryCount { get; private set; }

        public bool IsCompleted() => CostRetrievalStatus == CostRetrievalStatus.Completed;

        public void IncrementRetryCount() => RetryCount += 1;
    }
}
