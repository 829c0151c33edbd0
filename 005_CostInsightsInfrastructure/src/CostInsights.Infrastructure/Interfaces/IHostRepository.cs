/*
 * Looks up host records by a collection of Azure ids.
 */
using CostInsights.Domain.DTOs;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface IHostRepository
    {
        Task<IEnumerable<HostDto>> GetHostsByAzureIds(IEnumerable<string> azureId);
    }
}
