/*
 * Contract for reading cost insights cache entries, either all of them or between two nullable
 * dates, and for adding or updating one entry or many.
 */
using CostInsights.Domain.DTOs;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface ICostInsightsCacheRepository
    {
        Task<IEnumerable<CostInsightsCacheDto>> GetAllCostInsightsCaches();
        Task<IEnumerable<CostInsightsCacheDto>> GetCostInsightsCaches(DateTime? dateTimeFrom, DateTime? dateTimeTo);
        Task AddOrUpdate(CostInsightsCacheDto costInsightsCacheDto);
        Task AddOrUpdateRange(IEnumerable<CostInsightsCacheDto> costInsightsCaches);
    }
}
