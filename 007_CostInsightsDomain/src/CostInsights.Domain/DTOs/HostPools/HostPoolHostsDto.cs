/*
 * Maps a host, by its Azure id, to its pool and the pool's provider.
 */
using CostInsights.Domain.Attributes;

namespace CostInsights.Domain.DTOs.HostPools
{
    public class HostPoolHostsDto
    {
        [AzureResourceId]
        public string Id { get; set; }
        public string HostPoolID { get; set; }
        public string HostPoolProviderID { get; set; }
    }
}
