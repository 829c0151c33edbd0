/*
 * Session queries: sessions for the given machine ids on one day, current activity for one host
 * pool, and daily activity for a host pool with a nullable date.
 */
using CostInsights.Domain.DTOs;
using CostInsights.Domain.DTOs.HostPools;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface IRDSessionRepository
    {
        Task<IEnumerable<RDSessionDto>> GetRDSessionsForDayAsync(IEnumerable<string> machineIds, DateTime dateAt);
        Task<List<HostPoolCurrentActivityDto>> GetCurrentDataAsync(string hostPoolId);
        Task<List<HostPoolDailyActivityDto>> GetHostPoolDailyActivityAsync(string hostPoolId, DateTime? DateAt);
    }
}
