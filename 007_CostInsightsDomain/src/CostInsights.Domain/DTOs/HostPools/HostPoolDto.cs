/*
 * Host pool identity with autoscale and host-removal flags that may be absent.
 */
namespace CostInsights.Domain.DTOs.HostPools
{
    public class HostPoolDto
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool? AutoScaleEnabled { get; set; }
        public bool? RemoveHosts { get; set; }
    }
}
