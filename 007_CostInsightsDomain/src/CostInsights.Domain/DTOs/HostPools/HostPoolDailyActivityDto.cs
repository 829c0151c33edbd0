/*
 * Daily user and host totals for a host pool, keyed by pool id.
 */
namespace CostInsights.Domain.DTOs.HostPools
{
    public class HostPoolDailyActivityDto
    {
        public string Id { get; set; }
        public uint TotalNumOfUsers { get; set; }
        public uint TotalNumOfHosts { get; set; }
    }
}
