using System.Collections.Concurrent;
using Azure;
using Azure.Identity;
using Azure.ResourceManager.CostManagement;
using Azure.ResourceManager.CostManagement.Models;
using Azure.ResourceManager.Billing;
using Azure.ResourceManager.Billing.Models;
using Azure.ResourceManager;
using Azure.ResourceManager.Compute;
using Azure.ResourceManager.Compute.Models;
using Azure.ResourceManager.Resources;
using CostInsights.Domain.Aggregates.AzureAggregate;
using CostInsights.Infrastructure.Extensions;
using Microsoft.Extensions.Logging;
using System.Linq;
using CostInsights.Domain.DTOs;
using CostInsights.Infrastructure.Interfaces;
using CostInsights.Domain.Extensions;
using Azure.Core;

namespace CostInsights.Infrastructure.Azure;
public class AzureManager : IAzureManager
{
	private readonly ILogger<AzureManager> _logger;
	private readonly ILogger<ArmClientWrapper> _loggerArmClient;
	/// <summary>
	/// This is null until TrySetAzureConnectionDetails succeeds. Most members below require it to
	/// be set.
	/// </summary>
	private ArmClientWrapper? _ArmClient;

	public AzureManager(ILogger<AzureManager> logger, ILogger<ArmClientWrapper>  loggerArmClient)
	{
		_logger = logger;
		_loggerArmClient = loggerArmClient;
	}    

	/// <summary>
	/// This function is used to set the aggregation for the dataset.
	/// </summary>
	/// <param name="dataset">Type of dataset.</param>
	/// <param name="aggregation">Aggregation type.</param>
	private static void SetAggregation(ref QueryDataset dataset, IList<KeyValuePair<string, QueryAggregation>>? aggregation)
	{
		// A null list leaves the dataset unchanged. Entries are appended, so existing aggregations
		// are kept.
		if (aggregation == null) return;

		foreach (KeyValuePair<string, QueryAggregation> keyValuePair in aggregation)
		{
			dataset.Aggregation.Add(keyValuePair);
		}
	}

	/// <summary>
	/// This function is used to set the grouping for the dataset.
	/// </summary>
	/// <param name="dataset">Type of dataset.</param>
	/// <param name="queryGroupings">Define Column and group by settings.</param>
	private static void SetQueryGrouping(ref QueryDataset dataset, IList<QueryGrouping>? queryGroupings)
	{
		// A null list leaves the dataset unchanged. Groupings are appended after any existing
		// ones.
		if (queryGroupings == null) return;

		foreach (QueryGrouping queryGrouping in queryGroupings)
		{
			dataset.Grouping.Add(queryGrouping);
		}
	}

	/// <summary>
	/// Gets all pirce records with or without a filter.
	/// </summary>
	/// <param name="priceSheetType">Used to determine the filter to apply.</param>
	/// <param name="filter">String filter to apply to the price sheet.</param>
	/// <returns>List of prices.</returns>
	public async Task<List<AzurePrice>> GetPrices(PriceSheetType priceSheetType, string filter)
	{
		List<AzurePrice> azurePrices = [];
		PriceSheetQueryResult? priceSheetQueryResult = null;
		do
		{
			// The first call passes a null next link. Each later call passes the link returned by
			// the previous page.
			priceSheetQueryResult = await GetPriceSheetQueryResultAsync(priceSheetType, filter, priceSheetQueryResult?.NextPageLink);
			if (priceSheetQueryResult != null) { azurePrices.AddRange(priceSheetQueryResult.ToCustomObject<AzurePrice>()); }
		} while (priceSheetQueryResult != null && !string.IsNullOrEmpty(priceSheetQueryResult.NextPageLink));

		return azurePrices;
	}

	/// <summary>
	/// Gets a complete price sheet for a given type and filter, including all paginated results.
	/// </summary>
	/// <param name="priceSheetType">The type of price sheet to retrieve (e.g., ActualCost).</param>
	/// <param name="filter">The filter to apply to the price sheet (e.g., by currency or location).</param>
	/// <param name="nextLink">The link to the next page of results, if any.</param>
	/// <returns>The list of Price Sheet data. </returns>
	private async Task<PriceSheetQueryResult> GetPriceSheetQueryResultAsync(PriceSheetType priceSheetType, string filter = "", string? nextLink = "")
	{
		return await _ArmClient!.GetPriceSheetAsync(priceSheetType, _logger, filter, nextLink);
	}

	/// <summary>
	/// Builds the Azure SKU data for a given resource name and size.
	/// </summary>
	/// <param name="diskSKUs">The list of available disk SKUs.</param>
	/// <param name="name">The name of the SKU to look for.</param>
	/// <param name="size">The disk size. The SKU chosen will have a capability greater than this size.</param>
	/// <param name="logger">The logger used for diagnostics.</param>
	/// <returns>An <see cref="AzureSKUData"/> object containing the SKU name, or <c>null</c> if not found.</returns>
	private static AzureSKUData? GetAzureSKUData(in List<ComputeResourceSku> diskSKUs, string name, int size, ILogger logger)
	{
		ComputeResourceSku? sku = GetSKUByNameAndDiskSize(in diskSKUs, name, size, logger);
			 
		if (sku == null) return null;

		return new AzureSKUData {
				Name = GetSKUName(sku.Size, sku.Name)
			};
	}

	/// <summary>
	/// Finds a disk SKU by name and minimum disk size.
	/// </summary>
	/// <param name="diskSKUs">The list of available disk SKUs.</param>
	/// <param name="name">The name of the SKU to look for.</param>
	/// <param name="size">The minimum disk size (in GB) required for the SKU.</param>
	/// <param name="logger">The logger used for diagnostics.</param>
	/// <returns>The matching <see cref="ComputeResourceSku"/>, or <c>null</c> if not found.</returns>
	private static ComputeResourceSku? GetSKUByNameAndDiskSize(in List<ComputeResourceSku> diskSKUs, string name, int size, ILogger logger)
	{
		// Takes the first SKU whose name equals name exactly (case-sensitive) and whose MaxSizeGiB
		// is at least size. A missing capability converts to 0, so such a SKU only matches size 0.
		ComputeResourceSku? sku = diskSKUs.FirstOrDefault(s => s.Name.Equals(name) &&
			 size <= Convert.ToInt32(s.Capabilities.FirstOrDefault(c => c.Name.Equals("MaxSizeGiB"))?.Value));

		if (sku == null)
			logger.LogWarning("Could not find SKU with Tier {name} and size greater or equal to {size}.", name, size);

		return sku;
	}    

	/// <summary>
	/// Gets the SKU name from the size and name.
	/// </summary>
	/// <param name="size">The size of the SKU (e.g. "Standard_D2s_v3").</param>
	/// <param name="name">The name of the SKU (e.g. "Standard_D2s_v3_V1").</param>
	/// <returns>SKU name.</returns>
	private static string GetSKUName(string size, string name)
	{
		// Only the first underscore splits the name. For example, size "S4" with name
		// "Standard_LRS" gives "S4 LRS". With no underscore, the result is size followed by a
		// trailing space.
		int iUnderscore = name.IndexOf('_');

		string sLeft = iUnderscore > -1 ? name[(iUnderscore + 1)..] : "";
		return size + " " + sLeft;
	}
	
	public bool TrySetAzureConnectionDetails(AzureConnectionDetails? azureConnectionDetails)
	{
		_logger.LogTrace("Attempting to set Azure connection details.");

		if (azureConnectionDetails == null)
		{
			_logger.LogWarning("No Azure connection details found!");
			// Dropping the old client keeps later calls from reaching a previous provider. Methods
			// that dereference _ArmClient throw until details are set again.
			_ArmClient = null;
			return false;
		}
		
		ClientSecretCredential credential = new ClientSecretCredential(azureConnectionDetails.TenantId, azureConnectionDetails.ClientId, azureConnectionDetails.ClientSecret);
		_ArmClient = new ArmClientWrapper(credential, azureConnectionDetails, _loggerArmClient);

		_logger.LogTrace("Azure connection details successfully set.");
		return true;
	}

	/// <summary>
	/// This function sets the subscription level scope..
	/// </summary>
	/// <returns>Resource Identifier of the subscription.</returns>
	public ResourceIdentifier SetSubscriptionLevelScope()
	{
		// This yields a scope such as "/subscriptions/<id>". It requires connection details to be
		// set.
		return new ResourceIdentifier("/subscriptions/" + _ArmClient!.AzureConnectionDetails!.SubscriptionId);
	}
	
	/// <summary>
	/// This function is used to set the aggregation for the dataset.
	/// </summary>
	/// <returns>List of aggregations.</returns>
	public IList<KeyValuePair<string, QueryAggregation>> GetDatasetAggrigations()
	{
		// The keys name the output columns. "totalCost" sums Cost, and "totalCostUSD" sums
		// CostUSD.
		IList<KeyValuePair<string, QueryAggregation>> aggregation = new List<KeyValuePair<string, QueryAggregation>>
		{
			new KeyValuePair<string, QueryAggregation>("totalCost", new QueryAggregation("Cost", FunctionType.Sum)),
			new KeyValuePair<string, QueryAggregation>("totalCostUSD", new QueryAggregation("CostUSD", FunctionType.Sum))
		};

		return aggregation;
	}

	/// <summary>
	/// This function is used to set the dataset.
	/// </summary>
	/// <param name="granularity">Time
	/// frame for pulling data. It can be None, Monthly or Daily.</param>
	/// <param name="aggregation">Aggregation type.</param>
	/// <param name="queryGroupings">Define Column and group by settings.</param>
	/// <param name="filter">Define query filter.</param>
	/// <returns>A Dataset object.</returns>
	public QueryDataset SetDataset(string granularity, IList<KeyValuePair<string, QueryAggregation>> aggregation, IList<QueryGrouping> queryGroupings, QueryFilter filter)
	{
		QueryDataset dataset = new QueryDataset
		{
			Granularity = granularity
		};

		SetAggregation(ref dataset, aggregation);
		SetQueryGrouping(ref dataset, queryGroupings);

		dataset.Filter = filter;
		return dataset;
	}

	/// <summary>
	/// Creates filter by resource Id.
	/// </summary>
	/// <param name="resourceIds">List resource Id's to filter by.</param>
	/// <returns>Query filter.</returns>
	public QueryFilter SetResourceIdQueryFilter(IEnumerable<string> resourceIds)
	{
		return new QueryFilter
		{
			Dimensions = new QueryComparisonExpression("ResourceId", QueryOperatorType.In, resourceIds)
		};
	}

	/// <summary>
	/// This function is used to set the query definition.
	/// </summary>
	/// <param name="datasetName">Type of the query.</param>
	/// <param name="datasetType">Time frame of the query.</param>
	/// <param name="dataset">The data set used within the query.</param>
	/// <param name="queryTimePeriod">Max and Min time date of query.</param> 
	/// <returns>Query Definitions.</returns>
	public QueryDefinition SetQueryDefinition(string datasetName, string datasetType, QueryDataset dataset, QueryTimePeriod queryTimePeriod)
	{
		return new QueryDefinition(datasetName, datasetType, dataset)
		{
			TimePeriod = queryTimePeriod
		
		};
	}

    /// <summary>
    /// Performs a usage query asynchronously for a specified Azure resource.
    /// </summary>
    /// <param name="resourceIdentifier">The identifier of the Azure resource to query.</param>
    /// <param name="queryDefinition">The query parameters and filters to apply during the operation.</param>
    /// <returns> A response containing the result of the usage query.</returns>
    public async Task<Response<QueryResult>> UsageQueryAsync(ResourceIdentifier resourceIdentifier, QueryDefinition queryDefinition)
    {
        return await _ArmClient!.UsageQueryAsync(resourceIdentifier, queryDefinition);
    }

	/// <summary>
	/// This function is used to get the price detail.
	/// </summary>
	/// <param name="priceSheetType">Used to determine the filter to apply to the price sheet</param>
	/// <param name="locations">List of locations to filter the price sheet by.</param>
	/// <param name="filterCurrency">The filter to apply to the price sheet (e.g., by currency or location).</param>
	/// <returns>A list of Azure prices filtered by location, product name, and currency.</returns>
	public async Task<IList<AzurePrice>> GetManagedDisksPricesAsync(PriceSheetType priceSheetType, IEnumerable<string> locations, string filterCurrency = "USD")
	{
		_logger.LogTrace("Retrieving {priceType} Managed Disk prices for locations: {locations} with currency: {filterCurrency}", priceSheetType.ToString(), locations.LogCollection(), filterCurrency);

		string filter = string.Empty;
		if (priceSheetType == PriceSheetType.ActualCost) { filter = $"?currencyCode={filterCurrency}"; }

		string subFilter = string.Empty;
		foreach (string location in locations)
		{
			if (!string.IsNullOrEmpty(subFilter))
			{
				subFilter += " or ";
			}

			subFilter += $"armRegionName eq '{location}'";
		}

		// Example for ActualCost with locations "westeurope" and "eastus":
		// "?currencyCode=USD&$filter=contains(productName, 'Managed Disks') and (armRegionName eq
		// 'westeurope' or armRegionName eq 'eastus')". With no locations, the region clause is
		// left out. Other sheet types get no currency part.
		filter += $"&$filter=contains(productName, 'Managed Disks')" + (!string.IsNullOrEmpty(subFilter) ? $" and ({subFilter})" : string.Empty);

		return await GetPrices(priceSheetType, filter);
	}

	/// <summary>
	/// Retrieves managed disk SKUs and their sizes for the specified disk resource IDs.
	/// </summary>
	/// <param name="diskResourceIds">The resource IDs of the managed disks to query.</param>
	/// <returns>A list of <see cref="AzureManagedDiskData"/> containing SKU and size information.</returns>
	public async Task<IList<AzureManagedDiskData>> GetManagedDisksSKUsAsync(IEnumerable<string> diskResourceIds)
	{
		List<ComputeResourceSku> diskSKUs = [];

		List<AzureManagedDiskData> managedDiskSKUSize = [];
		string location = "";

		// Without a subscription, no disks can be listed, so an empty list is returned.
		SubscriptionResource? subscription = await _ArmClient!.GetDefaultSubscriptionAsync();
		if (subscription == null)
		{
			_logger.LogWarning("No subscription found for the provided Azure credentials.");
			return managedDiskSKUSize;
		}

		await foreach (ManagedDiskResource managedDiskResource in subscription.GetManagedDisksAsync())
		{
			string diskResourceId = managedDiskResource.Id.ToString();
			// Every disk in the subscription is enumerated. Only those whose Id matches a
			// requested ID, ignoring case, are processed.
			if (diskResourceIds.FirstOrDefault(d => d.Equals(diskResourceId, StringComparison.OrdinalIgnoreCase)) == null)
			{
				continue;
			}

			// Without loaded data there is no size, region or SKU to read, so the disk is skipped.
			if (!managedDiskResource.HasData)
			{
				_logger.LogWarning("No data found for Disk.");
				_logger.LogTrace("Disk Azure Id: {diskResourceId}", diskResourceId);
				continue;
			}

			// A SKU cannot be chosen without a size, so the disk is left out of the result.
			if (managedDiskResource.Data.DiskSizeGB == null)
			{
				_logger.LogWarning("No disk size found for Disk.");
				_logger.LogTrace("Disk Azure Id: {diskResourceId}", diskResourceId);
				continue;
			}

			// The SKU list is reloaded only when a disk's region differs from the previous disk's.
			// Because location starts as "", the first disk always loads. Disks in alternating
			// regions each trigger a fresh SKU query.
			if (!managedDiskResource.Data.Location.Name.Equals(location))
			{
				// Cleared first so SKUs from the previous region never match a disk in the new
				// one.
				diskSKUs.Clear();

				location = managedDiskResource.Data.Location.Name;
				
				// Get disk SKUs by location
				await foreach (var sku in subscription.GetComputeResourceSkusAsync("location eq '" + location + "'"))
				{
					// Only SKUs of resource type "disks" are kept. Other compute SKUs in the
					// region are ignored.
					if (sku.ResourceType == "disks") diskSKUs.Add(sku);
				}

				// Sort list by disk size
				diskSKUs = diskSKUs.OrderBy(s => Convert.ToInt32(s.Capabilities.FirstOrDefault(c => c.Name.Equals("MaxSizeGiB"))!.Value)).ToList();
			}

			// The tag overrides the disk's own SKU name. A missing or empty tag falls back to
			// Data.Sku.Name.
			managedDiskResource.Data.Tags.TryGetValue("RAS_DISK_STORAGE_TYPE", out string? diskType);
			if (string.IsNullOrEmpty(diskType)) diskType = managedDiskResource.Data.Sku.Name.ToString();

			// A disk whose SKU cannot be found for its size is left out of the result entirely.
			AzureSKUData? skuData = GetAzureSKUData(in diskSKUs, diskType, managedDiskResource.Data.DiskSizeGB.Value, _logger);
			if (skuData == null)
				continue;

			// This is the Standard_LRS SKU of the same size, used as a comparison reference. It is
			// null when no Standard_LRS SKU fits, and is passed on as is.
			AzureSKUData? standardSKURef = GetAzureSKUData(in diskSKUs, "Standard_LRS", managedDiskResource.Data.DiskSizeGB.Value, _logger);
			managedDiskSKUSize.Add(new AzureManagedDiskData(diskResourceId, skuData, standardSKURef!, location));
		}

		if (managedDiskSKUSize == null || managedDiskSKUSize.Count == 0)
		{
			_logger.LogWarning("No managed disk SKUs found.");
		}
		else
		{
			_logger.LogTrace("Successfully retrieved {count} managed disk SKUs.", managedDiskSKUSize.Count);
		}

		return managedDiskSKUSize;
	}

	/// <summary>
	/// Asynchronously retrieves a collection of virtual machine data for the specified resource IDs.
	/// </summary>
	/// <param name="vmResourceIds">An enumerable sequence of resource IDs that identify the virtual machines to retrieve.</param>
	/// <returns>A task that represents the asynchronous operation. The task result contains an enumerable collection of <see
	/// cref="VMData"/> objects corresponding to the specified resource IDs. If no resource IDs are provided or no matching VMs are
	/// found, the collection may be empty.</returns>
	public async Task<IEnumerable<VMData>> GetVMTypeAsync(IEnumerable<string> vmResourceIds)
	{
		_logger.LogTrace("Retrieving VM types for {vmResourceIds} VMs.", vmResourceIds?.Count() ?? 0);

		// A null or empty ID list returns an empty result without contacting Azure.
		if (vmResourceIds == null || !vmResourceIds.Any())
		{
			_logger.LogWarning("No VM resource IDs provided!");
			return [];
		}

		List<VMData> vMData = [];

		SubscriptionResource? subscription = await _ArmClient!.GetDefaultSubscriptionAsync();
		if (subscription == null)
		{
			_logger.LogWarning("No subscription found for the provided Azure credentials.");
			return vMData;
		}

		await foreach (VirtualMachineResource vm in subscription.GetVirtualMachinesAsync())
		{
			// IDs are compared with the VM's Id, ignoring case. All VMs in the subscription are
			// scanned.
			if (vmResourceIds.Any(v => v.Equals(vm.Data?.Id, StringComparison.OrdinalIgnoreCase)))
			{
				vMData.Add(new VMData(vm.Data?.Id, vm.Data?.HardwareProfile?.VmSize?.ToString(), vm.Data?.LicenseType?.ToString(), vm.Data?.Location.Name));
			}
		}
		_logger.LogTrace("Retrieved {count} VM types.", vMData?.Count);
		return vMData;
	}

	public async Task<bool> IsProviderConnectionAvailable()
	{
		SubscriptionResource? subscription = await _ArmClient!.GetDefaultSubscriptionAsync();
		if (subscription == null) return false;

		_logger.LogTrace("Provider connection successful!");

		return true;
	}

	/// <summary>
	/// Tests the connection to each of the given providers.
	/// </summary>
	/// <param name="providerDetails">The providers to test.</param>
	/// <returns>The connection status of each provider.</returns>
	public async Task<IEnumerable<ProviderConnectionDetailsDto>> CheckProviderConnections(IEnumerable<ProviderDto> providerDetails)
	{
		List<ProviderConnectionDetailsDto> connectionDetails = [];

		foreach (ProviderDto provider in providerDetails)
		{
			_logger.LogTrace("Testing provider connection.");
			_logger.LogTrace("Provider: {provider}", provider.LogObject());

			AzureConnectionDetails? azureConnectionDetails = AzureConnectionDetails.CreateFromProvider(provider);

			// This replaces _ArmClient on every iteration. After the loop, the manager stays bound
			// to the last provider tested, or to no client if that provider's details were
			// missing.
			if (!TrySetAzureConnectionDetails(azureConnectionDetails))
			{
				_logger.LogWarning("Provider does not have all neccessary Azure credentials, skipping...");
				connectionDetails.Add(new ProviderConnectionDetailsDto { ProviderName = provider.Name, ConnectionToProvider = ConnectionStatus.Failed });
				continue;
			}			

			connectionDetails.Add(new ProviderConnectionDetailsDto
			{
				ProviderName = provider.Name,
				ConnectionToProvider = await IsProviderConnectionAvailable() ? ConnectionStatus.Success : ConnectionStatus.Failed
			});
		}

		return connectionDetails;
	}

    /// <summary>
    /// Retrieves the billing currency for an Azure subscription.
    /// </summary>
    /// <remarks>Billing currency can differ from USD when Enterprise Reserved Instances (EA RIs) are used.</remarks>
    /// <returns>The currency code for the Azure subscription's billing account, or an empty string if it could not be determined.</returns>
    public async Task<string> GetBillingCurrency()
    {
        //Billing currency can be different than USD if an enterprise RI is used.
        _logger.LogTrace("Retrieving billing currency.");
        // The billing property is addressed through the current connection's subscription ID.
        ResourceIdentifier resourceId = BillingPropertyResource.CreateResourceIdentifier(_ArmClient?.AzureConnectionDetails?.SubscriptionId);
        if (resourceId == null)
        {
            _logger.LogWarning("No billing property found!");
            return string.Empty;
        }
        Response<BillingPropertyResource> response = await _ArmClient!.GetBillingPropertyResource(resourceId).GetAsync();
        // Any missing part of the response leaves billingCurrency null.
        string billingCurrency = response?.Value?.Data?.Properties?.BillingCurrency;
        _logger.LogTrace("Billing Currency retrieved");
        _logger.LogTrace("Currency Code: {billingCurrency}", billingCurrency);

        return billingCurrency;
    }
}
