/*
 * Reports the service's state for a connection test: the entry assembly's version, whether the
 * database is reachable and, only if it is, the connection result for each AVD Azure provider.
 * When the database check fails, the method returns early with just the version filled in, so
 * ProviderConnectionDetails keeps the DTO's default. GetAssemblyInfo supplies the version and
 * returns null when there is no entry assembly.
 */
using CostInsights.Domain.DTOs;
using CostInsights.Domain.Extensions;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.Extensions.Logging;
using System.Reflection;

namespace CostInsights.Infrastructure.Persistency.UnitOfWorks;

public class TestConnectionUnitOfWork : ITestConnectionUnitOfWork
{
    private IProviderRepository _providerRepository;
    private IDatabaseRepository _databaseRepository;
    private IAzureManager _azureManager;
    private ILogger<TestConnectionUnitOfWork> _logger;

    #region Constructors
    public TestConnectionUnitOfWork(
        IProviderRepository providerRepository,
        IDatabaseRepository databaseRepository,
        IAzureManager azureManager,
        ILogger<TestConnectionUnitOfWork> logger)
    {
        _providerRepository = providerRepository;
        _databaseRepository = databaseRepository;
        _azureManager = azureManager;
        _logger = logger;
    }
    #endregion

    #region Public Methods
    public async Task<TestConnectionDto> TestConnection()
    {
        _logger.LogInformation("Testing Cost Insights Service connections.");

        // A missing assembly name or version ends the chain with null, and the placeholder text
        // below is used instead.
        var version = GetAssemblyInfo()?.Version?.ToString();
        TestConnectionDto testConnection = new()
        {
            CostInsightsVersion = version ?? "No version information found!"
        };

        // Check database connection
        if (!_databaseRepository.IsDatabaseConnected())
        {
            _logger.LogWarning("Database connection failed!");
            // Returning here skips both the provider lookup and the Azure checks, which both need
            // the database.
            return testConnection;
        }

        // Check providers connections
        var providers = await _providerRepository.GetAVDAzureProviders();
        // All providers are passed to the Azure manager in a single call, and the per-provider
        // results come back as one collection.
        testConnection.ProviderConnectionDetails = await _azureManager.CheckProviderConnections(providers);

        _logger.LogTrace("Test Connection Version: {version}", testConnection.CostInsightsVersion);
        _logger.LogTrace("Test Connection Status: {connectionToService}", testConnection.ConnectionToService.ToString());
        _logger.LogTrace("Test Connection Provider Connection Details: {details}", testConnection.ProviderConnectionDetails.LogCollection());

        return testConnection;
    }

    /// <summary>
    /// Returns assembly info
    /// </summary>
    public AssemblyName? GetAssemblyInfo()
    {
        _logger.LogInformation("Retrieving assembly information.");

        // GetEntryAssembly can return null, for example when the process was started from
        // unmanaged code.
        Assembly? assembly = Assembly.GetEntryAssembly();
        if (assembly is null)
        {
            _logger.LogWarning("Assembly not found!");
            return null;
        }
        if (assembly.GetName() is null)
        {
            _logger.LogWarning("Assembly name not found!");
            return null;
        }

        _logger.LogInformation("Assembly info retrieved!");
        _logger.LogTrace("Assembly Name: {name}, Version: {version}", assembly.GetName().Name, assembly.GetName().Version);

        // GetName builds a new AssemblyName object on each call, so the instance returned here is
        // separate from the ones used for the log lines above.
        return assembly.GetName();
    }
    #endregion
}
