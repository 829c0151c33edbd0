/*
 * Asynchronous access to the list of farms and a public key string.
 */
using CostInsights.Domain.DTOs;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface IFarmRepository
    {
        Task<List<FarmDto>> GetFarms();
        Task<string> GetPublicKey();
    }
}
