/*
 * Contract for asynchronously fetching the currency exchange rates that are available.
 */
using CostInsights.Domain.Aggregates.AzureAggregate;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface IAvailableCurrenciesUnitOfWork
    {
        Task<IEnumerable<CurrencyExchangeRate>> GetAvailableCurrenciesAsync();
    }
}
