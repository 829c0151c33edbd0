/*
 * Builds the list of currency exchange rates the service can offer. It starts with the rate for
 * the configured default currency. It then walks the AVD Azure providers, connects to Azure with
 * each provider's credentials and adds the rate for its billing currency unless an entry with that
 * target code is already present. A provider with incomplete credentials, a failed connection or
 * an empty billing currency is skipped, so the call goes on to the next provider instead of
 * failing. When the repository calls succeed, the result holds at least the default entry.
 */
using CostInsights.Domain.Aggregates.AzureAggregate;
using CostInsights.Domain.DTOs.CostInsightsSettings;
using CostInsights.Domain.Extensions;
using CostInsights.Infrastructure.Azure;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Logging;

namespace CostInsights.Infrastructure.Persistency.UnitOfWorks;

public class AvailableCurrenciesUnitOfWork : IAvailableCurrenciesUnitOfWork
{
    /// <summary>
    /// Set once in the constructor. The options monitor is read through CurrentValue on each call,
    /// so a changed default currency setting is used on the next request without rebuilding this
    /// object.
    /// </summary>
    private IOptionsMonitor<CostInsightsSettings> _optionsMonitor;
    private ICurrencyRepository _currencyRepository;
    private IProviderRepository _providerRepository;
    private IAzureManager _azureManager;
    private ILogger<AvailableCurrenciesUnitOfWork> _logger;

    #region Constructors
    public AvailableCurrenciesUnitOfWork(
        IOptionsMonitor<CostInsightsSettings> optionsMonitor,
        ICurrencyRepository currencyRepository,
        IProviderRepository providerRepository,
        IAzureManager azureManager,
        ILogger<AvailableCurrenciesUnitOfWork> logger)
    {
        _optionsMonitor = optionsMonitor;
        _currencyRepository = currencyRepository;
        _providerRepository = providerRepository;
        _azureManager = azureManager;
        _logger = logger;
    }
    #endregion

    #region Public Methods
    public async Task<IEnumerable<CurrencyExchangeRate>> GetAvailableCurrenciesAsync()
    {
        _logger.LogInformation("Retrieving available currencies.");

        // Prepare a list to hold exchange rates
        var exchangeRates = new List<CurrencyExchangeRate>();

        // Retrieve exchange rates for the default currency
        exchangeRates.Add(await _currencyRepository.GetExchangeRate(_optionsMonitor.CurrentValue.Currency.FromCurrency));

        // Retrieve the AVD azure consumption for each provider and retrieve its exchange rate, only if the currency was not already included yet
        var providers = await _providerRepository.GetAVDAzureProviders();

        // Providers are handled one at a time, and each one replaces the Azure manager's
        // connection details before that provider's own queries.
        foreach (var provider in providers)
        {
            _logger.LogInformation("Retrieving billing currency of provider.");
            _logger.LogTrace("{provider}", provider.LogObject());

            _logger.LogInformation("Setting up Azure connection details.");
            // The availability check and billing currency query below take no provider argument,
            // so they act on the connection details set here; this call has to come first in every
            // iteration.
            if (!_azureManager.TrySetAzureConnectionDetails(AzureConnectionDetails.CreateFromProvider(provider)))
            {
                _logger.LogWarning("Provider does not have all neccessary Azure credentials, skipping...");
                continue;
            }

            if (!await _azureManager.IsProviderConnectionAvailable())
            {
                _logger.LogWarning("Azure connection failed, skipping...");
                continue;
            }

            var currency = await _azureManager.GetBillingCurrency();
            if (!string.IsNullOrEmpty(currency))
            {
                // The duplicate test compares the To code while ignoring case, and it includes the
                // default entry added before the loop. For example, two providers billed in "EUR"
                // and "eur" add only one rate.
                if (!exchangeRates.Any(er => er.To.Equals(currency, StringComparison.OrdinalIgnoreCase)))
                {
                    exchangeRates.Add(await _currencyRepository.GetExchangeRate(currency));
                }
            }
        }

        _logger.LogInformation("Retrieved {Count} available currency exchange rates.", exchangeRates.Count);
        _logger.LogTrace("Currency exchange rates: \n{exchangeRates}", exchangeRates.LogCollection());

        return exchangeRates;
    }
    #endregion
}
