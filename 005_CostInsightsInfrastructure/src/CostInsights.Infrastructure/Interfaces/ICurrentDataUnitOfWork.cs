/*
 * Gets current activity records for one host pool id as of a given date.
 */
using CostInsights.Domain.DTOs.HostPools;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface ICurrentDataUnitOfWork
    {
        Task<IEnumerable<HostPoolCurrentActivityDto>> GetCurrentDataAsync(string hostPoolId, DateTime dateAt);
    }
}
