/*
 * Fetches host pool costs between two long bounds in a given currency code.
 */
using CostInsights.Domain.DTOs.HostPools;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface ICostInsightsCachesUnitOfWork
    {
        Task<IEnumerable<HostPoolCostsDto>> GetHostPoolCosts(long from, long to, string currencyCode);
    }
}
