/*
 * Holds service-principal credentials and a subscription id for Azure calls, and pins API versions
 * for the price sheet and cost query resource types. CreateFromProvider yields null unless all
 * four provider fields are non-empty. GetArmClientOptions writes the pinned versions into
 * ApiVersionOverrides before copying them into fresh client options.
 */
using Azure.Core;
using Azure.ResourceManager;
using CostInsights.Domain.DTOs;

namespace CostInsights.Infrastructure.Azure;

public partial class AzureConnectionDetails
{
	public AzureConnectionDetails() : this("", "", "", "")
	{
	}

	/// <summary>
	/// A null provider gives all-null fields, unlike the parameterless constructor's empty strings.
	/// </summary>
	public AzureConnectionDetails(ProviderDto provider) : this(
		provider?.TenantId,
		provider?.ClientId,
		provider?.ClientSecret,
		provider?.SubscriptionId)
	{
	}

	public string TenantId { get; set; }

	public string ClientId { get; set; }

	public string ClientSecret { get; set; }

	public string SubscriptionId { get; set; }

	public Dictionary<ResourceType, string> ApiVersionOverrides { get; private set; }

	public static AzureConnectionDetails CreateFromProvider(ProviderDto provider)
	{
		// For example, a provider whose ClientSecret is "" returns null.
		if (provider is not null && !string.IsNullOrEmpty(provider.TenantId) && !string.IsNullOrEmpty(provider.ClientId) && !string.IsNullOrEmpty(provider.ClientSecret) && !string.IsNullOrEmpty(provider.SubscriptionId))
		{
			return new AzureConnectionDetails(provider);
		}

		return null;
	}

	public ArmClientOptions GetArmClientOptions()
	{
		SetApiVersions();
		var clientOptions = new ArmClientOptions();
		foreach (var api in ApiVersionOverrides)
		{
			clientOptions.SetApiVersion(api.Key, api.Value);
		}

		return clientOptions;
	}

	private void SetApiVersions()
	{
		// Indexer assignment overwrites, so repeated calls keep the same two entries instead of
		// throwing on duplicates.
		ApiVersionOverrides[new ResourceType("Microsoft.Consumption/pricesheets")] = "2020-01-01-preview";
		ApiVersionOverrides[new ResourceType("Microsoft.CostManagement/query")] = "2025-03-01";
	}

	/// <summary>
	/// The string key is compared as a ResourceType; with no match apiVersion keeps the caller's
	/// value.
	/// </summary>
	internal void TryGetAPIVersionOverride(string key, ref string apiVersion)
	{
		if (ApiVersionOverrides.ContainsKey(key))
		{
			apiVersion = ApiVersionOverrides[key];
		}
	}
}
