/*
 * Fetches the exchange rate for a target currency code, asynchronously.
 */
using CostInsights.Domain.Aggregates.AzureAggregate;
using System.Threading.Tasks;

namespace CostInsights.API.Interfaces
{
    public interface ICurrencyService
    {
        Task<CurrencyExchangeRate> GetExchangeRate(string toCurrencyCode);
    }
}
