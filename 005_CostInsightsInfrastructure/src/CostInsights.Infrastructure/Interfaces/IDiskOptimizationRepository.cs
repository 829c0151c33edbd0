/*
 * Gets disk optimization records for the given disk resource ids as of a date.
 */
using CostInsights.Domain.DTOs;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface IDiskOptimizationRepository
    {
        Task<IList<DiskOptimizationDto>> GetDiskOptimizationsAsync(IEnumerable<string> diskResourceIds, DateTime dateAt);
    }
}
