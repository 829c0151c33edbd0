/*
 * Current and maximum counts of active users and hosts for one host pool.
 */
namespace CostInsights.Domain.DTOs.HostPools
{
    public class HostPoolCurrentActivityDto
    {
        public string Id { get; set; }
        public uint NumOfActiveUsers { get; set; }
        public uint NumOfHosts { get; set; }
        public uint MaximumNumOfUsers { get; set; }
        public uint MaximumNumOfHosts { get; set; }
    }
}
