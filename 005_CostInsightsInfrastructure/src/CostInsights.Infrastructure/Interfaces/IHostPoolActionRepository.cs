/*
 * Gets host pool actions for the given machine ids on a single day.
 */
using CostInsights.Domain.DTOs.HostPools;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface IHostPoolActionRepository
    {
        Task<IEnumerable<HostPoolActionDto>> GetHostPoolActionsForDay(IEnumerable<string> machineIds, DateTime dateAt);
    }
}
