/*
 * Host pool lookups: all pools, pools by a set of ids, and, for a provider id and date, a map from
 * string keys to lists of strings.
 */
using CostInsights.Domain.DTOs.HostPools;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface IHostPoolRepository
    {
        Task<List<HostPoolDto>> GetAllAsync();
        Task<Dictionary<string, List<string>>> GetHostPoolHosts(string providerID, DateTime dateAt);
        Task<IEnumerable<HostPoolDto>> GetHostPoolsByIds(IEnumerable<string> hostPoolId);
    }
}
