/*
 * Turns a hash id and encrypted bytes into a DecryptedProviderData result, synchronously.
 */
using CostInsights.Domain.Aggregates.HistoricDBAggregate;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface IProviderDecryptionRepository
    {
        DecryptedProviderData DecryptData(string hashId, byte[] encryptedData);
    }
}
