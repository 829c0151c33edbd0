/*
 * Holds per-provider runtime data in a string-keyed dictionary, alongside a current provider id
 * that can be read and set. Its methods load or initialize that dictionary, update values by
 * property name, and record task completion and cost retrieval status.
 */
using CostInsights.Domain.DTOs;
using CostInsights.Domain.Enums;

namespace CostInsights.Infrastructure.Interfaces;

public interface IRuntimeDataManager
{
    public string CurrentProviderId { get; }
    public Dictionary<string, ProviderRuntimeData> ProvidersData { get; }
    public ProviderRuntimeData GetCurrentProviderData();
    public void LoadAllProvidersRuntimeData(Dictionary<string, ProviderRuntimeData> providersData);
    /// <summary>
    /// Takes a property name and an untyped value, and reports through a bool whether the update
    /// succeeded.
    /// </summary>
    public bool UpdateRuntimeData(string propertyName, object value);
    public bool CheckCompletedTasks(CostsRuntimeTasks task);
    public CostsRuntimeTasks GetCompletedTasks();
    /// <summary>
    /// task is nullable and defaults to null when omitted.
    /// </summary>
    public CostsRuntimeData GetRuntimeData(CostsRuntimeTasks? task = default);
    public bool UpdateStatusAndData(CostsRuntimeTasks task, object? data = null);
    public string GetPropertyFromStatus(CostsRuntimeTasks task);
    public void SetCurrentProviderId(string providerID);
    public void InitializeProvidersData(IEnumerable<ProviderDto> providers);
    /// <summary>
    /// status defaults to CostRetrievalStatus.NotStarted when omitted.
    /// </summary>
    public bool UpdateCostRetrievalStatus(CostRetrievalStatus status = CostRetrievalStatus.NotStarted);
    public bool ManageProvider(ProviderDto provider);
    public Dictionary<string, ProviderRuntimeData> GetProvidersData();
}
