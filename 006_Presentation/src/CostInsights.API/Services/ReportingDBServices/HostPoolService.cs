/*
 * Reads host pools through the repository: all pools, each pool's hosts for a provider on a day,
 * or the auto-scale pools among given ids; only that last method filters anything itself.
 */
using CostInsights.API.Interfaces;
using CostInsights.Domain.DTOs.HostPools;
using CostInsights.Infrastructure.Interfaces;

namespace CostInsights.API.Services.ReportingDBServices
{
    public class HostPoolService(IHostPoolRepository hostPoolRepository) : IHostPoolService
    {
        private readonly IHostPoolRepository _hostPoolRepository = hostPoolRepository;

        public async Task<List<HostPoolDto>> GetHostPoolsAsync() => await _hostPoolRepository.GetAllAsync();

        public async Task<Dictionary<string, List<string>>> GetHostPoolHostsAsync(string providerID, DateTime dateAt) => await _hostPoolRepository.GetHostPoolHosts(providerID, dateAt);

        public async Task<IEnumerable<HostPoolDto>> GetAutoScaleHostPools(IEnumerable<string> hostPoolId)
        {
            var hostPools = await _hostPoolRepository.GetHostPoolsByIds(hostPoolId);
            // The filter is deferred: it runs each time the caller enumerates the result.
            return hostPools.Where(hp => hp.AutoScaleEnabled == true);
        }
    }
}
