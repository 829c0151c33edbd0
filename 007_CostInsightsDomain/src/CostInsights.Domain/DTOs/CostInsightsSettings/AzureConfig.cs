/*
 * Azure settings section; its retrieval-time subsection always exists on a new instance.
 */
namespace CostInsights.Domain.DTOs.CostInsightsSettings
{
    public class AzureConfig
    {
        public RetrievalTimeConfig RetrievalTime { get; set; }

        public AzureConfig()
        {
            RetrievalTime = new RetrievalTimeConfig();
        }
    }
}
