/*
 * Lists AVD Azure providers; the date is optional and defaults to null.
 */
using CostInsights.Domain.DTOs;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface IProviderRepository
    {
        Task<IEnumerable<ProviderDto>> GetAVDAzureProviders(DateTime? dateAt = null );
    }
}
