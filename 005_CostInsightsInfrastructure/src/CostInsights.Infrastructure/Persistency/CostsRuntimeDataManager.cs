using CostInsights.Domain.DTOs;
using CostInsights.Domain.Enums;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.Extensions.Logging;
using System.Reflection;

namespace CostInsights.Infrastructure.Persistency;

/// <summary>
/// Keeps runtime data per provider, keyed by provider id. Every read and update acts on the entry
/// for CurrentProviderId, so SetCurrentProviderId or ManageProvider must run before any of them.
/// </summary>
public class CostsRuntimeDataManager : IRuntimeDataManager
{
    private readonly ILogger<CostsRuntimeDataManager> _logger;

    #region Properties
    public string CurrentProviderId { get; private set; }
    public Dictionary<string, ProviderRuntimeData>? ProvidersData { get; set; }
    #endregion

    #region Constructors
    public CostsRuntimeDataManager(ILogger<CostsRuntimeDataManager> logger)
    {
        _logger = logger;
        CurrentProviderId = string.Empty;
    }
    #endregion

    #region Public Methods
    public ProviderRuntimeData? GetCurrentProviderData()
    {
        if (string.IsNullOrEmpty(CurrentProviderId))
        {
            _logger.LogWarning("CurrentProviderId has not been set yet!");
        }

        ProviderRuntimeData? currentProviderData = null;
        // Returns null when the dictionary is unset, is empty or has no entry for the current id.
        // Callers treat null as "no runtime data" and skip their work.
        if (ProvidersData is null || ProvidersData.Count == 0 || !ProvidersData.TryGetValue(CurrentProviderId, out currentProviderData))
        {
            _logger.LogWarning("No runtime data found for provider ID: {providerID}", CurrentProviderId);
        }

        return currentProviderData;
    }

    public bool UpdateRuntimeData(string propertyName, object value)
    {
        if (GetCurrentProviderData() is null)
        {
            _logger.LogWarning("No runtime data available. Skipping the update of property: {propertyName}", propertyName);
            return false;
        }

        // The name must match a CostsRuntimeData property exactly. A name that is not found or not
        // writable is ignored and the result is still true, because true only reports that runtime
        // data existed. A value of the wrong type makes SetValue throw.
        var property = typeof(CostsRuntimeData).GetProperty(propertyName);
        if (property is not null && property.CanWrite)
        {
            property.SetValue(GetCurrentProviderData()!.RuntimeData, value);
        }

        return true;
    }

    public bool UpdateCompletedTasks(CostsRuntimeTasks task)
    {
        var currentProviderData = GetCurrentProviderData();
        if (currentProviderData is null)
        {
            _logger.LogWarning("Failed to mark task \"{task}\" as completed", task.ToString());
            return false;
        }

        // CompletedTasks is a flags value. OR-ing keeps earlier completions, and marking the same
        // task twice changes nothing.
        currentProviderData.RuntimeData.CompletedTasks |= task;
        return true;
    }

    public bool CheckCompletedTasks(CostsRuntimeTasks task)
    {
        var currentProviderData = GetCurrentProviderData();
        if (currentProviderData is null)
        {
            _logger.LogWarning("No runtime data available. Cannot check completed tasks.");
            return false;
        }

        return currentProviderData.RuntimeData.CompletedTasks.HasFlag(task);
    }

    public CostsRuntimeTasks GetCompletedTasks()
    {
        var currentProviderData = GetCurrentProviderData();
        if (currentProviderData is null)
        {
            _logger.LogWarning("No runtime data available. Cannot get completed tasks.");
            return CostsRuntimeTasks.None;
        }

        return currentProviderData.RuntimeData.CompletedTasks;
    }

    /// <summary>
    /// When a task is given, data is returned only after that task is marked completed. Otherwise
    /// the result is null.
    /// </summary>
    public CostsRuntimeData? GetRuntimeData(CostsRuntimeTasks? task = null)
    {
        if (task is not null)
        {
            if (!CheckCompletedTasks(task.Value))
            {
                return null;
            }
            return GetCurrentProviderData()?.RuntimeData;
        }
        return GetCurrentProviderData()?.RuntimeData;
    }

    public bool UpdateStatusAndData(CostsRuntimeTasks task, object? data = null)
    {
        if (data is null)
        {
            _logger.LogWarning("No data provided to update for task: {task}", task.ToString());
            return false;
        }

        var propertyName = GetPropertyFromStatus(task);
        // The non-short-circuit & runs both updates, so the task is marked completed even when the
        // property update returns false.
        return UpdateRuntimeData(propertyName, data) & UpdateCompletedTasks(task);
    }

    /// <summary>
    /// For the first group the enum name is the property name, so renaming either side breaks the
    /// mapping. AggregateCosts and PopulateRASSavings both write CostInsightsCache. Any other task
    /// gives an empty name, so only its completion flag is set.
    /// </summary>
    public string GetPropertyFromStatus(CostsRuntimeTasks task)
    {
        string data;
        switch (task)
        {
            // Resources, prices and costs
            case CostsRuntimeTasks.ResourceIds:
            case CostsRuntimeTasks.DiskPrices:
            // Cost Management data
            case CostsRuntimeTasks.AzureCosts:
            // VM prices
            case CostsRuntimeTasks.VMPrice:
                data = task.ToString();
                break;
            case CostsRuntimeTasks.AggregateCosts:
            case CostsRuntimeTasks.PopulateRASSavings:
                data = "CostInsightsCache";
                break;
            default:
                data = string.Empty;
                break;
        }
        return data;
    }

    public void SetCurrentProviderId(string providerId)
    {
        CurrentProviderId = providerId;
    }

    public void LoadAllProvidersRuntimeData(Dictionary<string, ProviderRuntimeData>? providersData)
    {
        ProvidersData = providersData;
    }

    public void InitializeProvidersData(IEnumerable<ProviderDto> providers)
    {
        // Replaces any earlier data. A provider id that appears twice ends up with one fresh
        // entry.
        ProvidersData = new Dictionary<string, ProviderRuntimeData>();
        // Initialize runtime data for each provider
        foreach (var provider in providers)
        {
            ProvidersData[provider.Id] = new();
        }
    }

    /// <summary>
    /// Update the cost retrieval status
    /// In the ideal case this method is only called to skip the actual runtime process and finalize it with the correct status.
    /// There should not be a need to call after each task, since the needed tasks are fixed and set to be completed in <see cref="UpdateStatusAndData"/>.
    /// </summary>
    /// <param name="status"></param>
    /// <returns></returns>
    public bool UpdateCostRetrievalStatus(CostRetrievalStatus status = CostRetrievalStatus.Draft)
    {
        var currentProviderData = GetCurrentProviderData();
        if (currentProviderData is null)
        {
            _logger.LogWarning("No runtime data available. Skipping the update of status: {status}", status);
            return false;
        }

        // Discard all data when the retrieval runtime data for a provider is completed
        if (status == CostRetrievalStatus.Completed)
        {
            _logger.LogTrace("Cost retrieval is completed. Clearing runtime data...");

            // The new entry drops all task data. The status is assigned to this new entry
            // afterwards, so Completed survives the reset.
            currentProviderData = new();
            // Reset the entry for the provider to remove its runtime data
            ProvidersData![CurrentProviderId] = currentProviderData;
        }

        // We are not using the UpdateRuntimeData method here, because status is in the root of the ProviderRuntimeData class
        // Therefor the method can only update the sub levels
        currentProviderData.CostRetrievalStatus = status;
        return true;
    }

    public bool ManageProvider(ProviderDto provider)
    {
        // Switches the current provider as a side effect. The result is true only when existing
        // data is completed, so a provider without data is processed rather than skipped.
        SetCurrentProviderId(provider.Id);

        var currentProviderData = GetCurrentProviderData();
        // Determines if the provider is indeed completed (in order for it to be skipped)
        return currentProviderData is not null ? currentProviderData.IsCompleted() : false;
    }

    public Dictionary<string, ProviderRuntimeData> GetProvidersData()
    {
        // The empty dictionary is not stored, so changes made to it are lost.
        return ProvidersData ?? new();
    }
    #endregion
}
