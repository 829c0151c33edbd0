/*
 * Links a host to its provider and Azure id; the id is logged subscription-masked.
 */
using CostInsights.Domain.Attributes;

namespace CostInsights.Domain.DTOs
{
    public class HostDto
    {
        public string Id { get; set; }
        public string ProviderId { get; set; }
        [AzureResourceId]
        public string AzureId { get; set; }
    }
}
