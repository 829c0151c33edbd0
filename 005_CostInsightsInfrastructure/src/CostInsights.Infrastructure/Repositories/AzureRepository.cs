/*
 * Fetches Azure cost and pricing data through an injected manager and turns it into domain
 * records. GetAzureCosts builds a one-day actual-cost query for the given resources and runs it at
 * subscription scope. GetManagedDiskPrices loads each disk's SKUs, fetches prices for the disks'
 * locations and fills in both SKU variants of every disk through SetAzureSKUPrice.
 * GetVMTypesAndPrices looks up the VM types, prices them all with a single filtered price-sheet
 * request and matches each VM to a consumption price.
 */
using Azure.ResourceManager.CostManagement.Models;
using CostInsights.Domain;
using CostInsights.Domain.Aggregates.AzureAggregate;
using CostInsights.Domain.Extensions;
using CostInsights.Infrastructure.Azure;
using CostInsights.Infrastructure.Extensions;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.Extensions.Logging;

namespace CostInsights.Infrastructure.Repositories;
public class AzureRepository(IAzureManager azureCostManager, ILogger<AzureRepository> logger) : IAzureRepository
{
    private IAzureManager _azureManager = azureCostManager;
    private ILogger<AzureRepository> _logger = logger;

    /// <summary>
    /// Picks the first price whose SkuName equals the SKU name, whose Type is Consumption and whose
    /// MeterName has no "Mount". It copies that price's unit price and unit of measure onto the
    /// given SKU object and returns the same object. When no price matches it returns null, so a
    /// caller that assigns the result replaces its SKU with null.
    /// </summary>
    private static AzureSKUData? SetAzureSKUPrice(in IList<AzurePrice> azurePrices, AzureSKUData skuData, ILogger logger)
    {
        logger.LogTrace("Searching for Azure SKU Price from {azurePrices} prices. SKU: {SKU}", azurePrices.Count, skuData.LogObject());
        if (azurePrices == null || azurePrices.Count == 0 || null == skuData)
        {
            logger.LogWarning("No Azure Prices or SKU Data provided to set the price.");
            return null;
        }

        var skuPrice = azurePrices.FirstOrDefault(p => p.SkuName.Equals(skuData.Name) &&
            !p.MeterName.Contains("Mount") &&
            p.Type.Equals("Consumption"));

        if (skuPrice is null)
        {
            logger.LogWarning("No price found for SKU {Name}", skuData.Name);
            return null;
        }

        logger.LogTrace("Found the SKU price:\n{skuPrice}", skuPrice.LogObject());
        skuData.UnitPrice = skuPrice.UnitPrice;
        skuData.Unit = skuPrice.UnitOfMeasure;

        return skuData;
    }


    public bool TrySetAzureConnectionDetails(AzureConnectionDetails azureConnectionDetails)
    {
        // Hands the details straight to the manager and returns whatever success flag the manager
        // reports.
        return this._azureManager.TrySetAzureConnectionDetails(azureConnectionDetails);
    }


    public async Task<IEnumerable<AzureCostsQueryResult>?> GetAzureCosts(IEnumerable<String> resourceIds, DateTime dateAt)
    {
        if (resourceIds is null || !resourceIds.Any())
        {
            _logger.LogWarning("No resource Ids provided to retrieve Azure Costs!");
            return null;
        }

        _logger.LogTrace("Retrieving the Azure Costs of {resourceIds} resources on the date of: {DateAt}",
            resourceIds.Count(), dateAt.ToShortDateString());

        _logger.LogTrace("Resource Ids: {resourceIds}", resourceIds.LogAzureIdCollection());

        // The resource ids become a query filter, and the four groupings split costs by meter
        // category, publisher type, charge type and resource id. One resource can therefore
        // produce several rows, for example one per charge type.
        var dataset = _azureManager.SetDataset(QueryFunctionName.None, _azureManager.GetDatasetAggrigations(), [
            new QueryGrouping(QueryColumnType.Dimension,"MeterCategory"),
            new QueryGrouping(QueryColumnType.Dimension,"PublisherType"),
            new QueryGrouping(QueryColumnType.Dimension,"ChargeType"),
            new QueryGrouping(QueryColumnType.Dimension,"ResourceId")], _azureManager.SetResourceIdQueryFilter(resourceIds));

        // The start and end of dateAt bound the custom timeframe, so the query covers that single
        // calendar day only.
        var startOfDay = dateAt.StartAndEndOfDay();
        _logger.LogTrace("Start and End of Day {startAndEndOfDay}", startOfDay.LogObject());

        var queryDef = _azureManager.SetQueryDefinition(ExportType.ActualCost, TimeframeType.Custom, dataset, startOfDay);

        var queryResult = await _azureManager.UsageQueryAsync(_azureManager.SetSubscriptionLevelScope(), queryDef);

        var azCosts = queryResult.Value.ToCustomObject<AzureCostsQueryResult>();
        // An empty or null result is only logged here. It is still returned to the caller as it
        // is, not turned into null.
        if (null == azCosts || !azCosts.Any())
        {
            _logger.LogWarning("No Azure Costs found!");
        }
        else
        {
            _logger.LogTrace("Successfully retrieved {costs} Azure Costs.", azCosts.Count());
        }
        return azCosts;
    }

    public async Task<IEnumerable<AzureManagedDiskData>?> GetManagedDiskPrices(IEnumerable<string> diskResourceIds, DateTime dateAt)
    {
        if (diskResourceIds == null || !diskResourceIds.Any())
        {
            _logger.LogWarning("No disk resource Ids provided to get managed disk prices");
            return null;
        }
        _logger.LogTrace("Retrieving the managed disk prices from Azure for {diskIds} disks.", diskResourceIds.Count());
        var managedDiskData = await _azureManager.GetManagedDisksSKUsAsync(diskResourceIds);
        if (managedDiskData is null || !managedDiskData.Any())
        {
            _logger.LogWarning("No managed disk data found for the provided resource Ids.");
            return null;
        }

        // Locations are deduplicated so the price request names each region once. For example,
        // three disks in two regions give a two-entry list.
        List<string> uniqueLocations = [];
        IList<AzurePrice>? managedDiskPrices;
        foreach (var managedDisk in managedDiskData)
        {
            if (!uniqueLocations.Contains(managedDisk.Location))
                uniqueLocations.Add(managedDisk.Location);
        }

        // USD prices from the subscription price sheet are tried first. If that returns null or
        // nothing, the retail price sheet is queried for the same locations.
        managedDiskPrices = await _azureManager.GetManagedDisksPricesAsync(PriceSheetType.Subscription, uniqueLocations, "USD");
        if (managedDiskPrices is null || managedDiskPrices.Count == 0)
        {
            managedDiskPrices = await _azureManager.GetManagedDisksPricesAsync(PriceSheetType.Retail, uniqueLocations, "USD");
        }

        if (managedDiskPrices is null || managedDiskPrices.Count == 0)
        {
            _logger.LogWarning("No managed disk Azure prices found!");
            return null;
        }

        // Each disk is stamped with the requested date, and both of its SKUs are priced from the
        // same price list. A SKU with no matching price becomes null.
        foreach (var diskData in managedDiskData)
        {
            _logger.LogTrace("Setting up {disk} managed disk data.", diskData.ResourceId.LogAzureId());
            diskData.DateAt = dateAt;
            diskData.UnOptimizedSKU = SetAzureSKUPrice(managedDiskPrices, diskData.UnOptimizedSKU, _logger);
            diskData.DefaultOptimizedSKU = SetAzureSKUPrice(managedDiskPrices, diskData.DefaultOptimizedSKU, _logger);
        }

        return managedDiskData;
    }

    public async Task<IEnumerable<VMPrice>?> GetVMTypesAndPrices(IEnumerable<string> vmResourceIds)
    {
        var vmTypes = await _azureManager.GetVMTypeAsync(vmResourceIds);
        if (vmTypes is null || !vmTypes.Any())
        {
            _logger.LogWarning("No VM types found!");
            return null;
        }

        // Builds two OR-joined clause lists, one over SKU names and one over regions, so that a
        // single price request covers every VM. For VMs of types A, A and B in region r, filter
        // names A and B once each and filterLocation names r once.
        var join = " or ";
        string filter = "";
        string filterLocation = string.Empty;

        // This one set records both the VM type names and the location names already added. A
        // value is skipped if it was added earlier in either role.
        HashSet<string> uniqueTypeLocation = new HashSet<string>();

        //Only do one call to get all VM Types prices.
        foreach (var vmType in vmTypes)
        {
            if (!uniqueTypeLocation.Contains(vmType.VMType))
            {
                if (!string.IsNullOrEmpty(filter))
                    filter += join;
                filter += $"armSkuName  eq '{vmType.VMType}'";
                uniqueTypeLocation.Add(vmType.VMType);
            }
            if (!uniqueTypeLocation.Contains(vmType.Location))
            {
                if (!string.IsNullOrEmpty(filterLocation))
                    filterLocation += join;
                filterLocation += $"armRegionName eq '{vmType.Location}'";
                uniqueTypeLocation.Add(vmType.Location);
            }
        }

        if (string.IsNullOrEmpty(filter) || string.IsNullOrEmpty(filterLocation))
        {
            _logger.LogWarning("No VM types or locations found.");
            _logger.LogTrace("For VMs {vmIds}", vmResourceIds.LogCollection());
            return null;
        }

        // Each OR list is wrapped in parentheses so it is evaluated before the ANDs. The
        // service-name clause limits the results to Virtual Machines meters.
        var expand = $"&$filter=({filter}) and ({filterLocation}) and serviceName eq 'Virtual Machines'";
        var subPrices = await _azureManager.GetPrices(PriceSheetType.Subscription, expand);
        var vmPrices = new List<VMPrice>();
        foreach (var type in vmTypes)
        {
            // A candidate price must match the VM's SKU and region, ignoring case. It must also be
            // Consumption type, come from a Virtual Machines product and not be a Low Priority
            // meter.
            var relatedPrices = subPrices.Where(p => p.ArmSkuName.Equals(type.VMType, StringComparison.OrdinalIgnoreCase) &&
            p.Type.Equals("Consumption") &&
            p.ArmRegionName.Equals(type.Location, StringComparison.OrdinalIgnoreCase) &&
            p.ProductName.Contains("Virtual Machines") &&
            !p.MeterName.Contains("Low Priority"));

            // When IsAHB is true the first candidate whose product name lacks "Windows" is used;
            // otherwise the first Windows product is used.
            var price = type.IsAHB() ? relatedPrices.FirstOrDefault(p => !p.ProductName.Contains("Windows")) :
                relatedPrices.FirstOrDefault(p => p.ProductName.Contains("Windows"));

            if (null != price)
            {
                vmPrices.Add(new VMPrice(price.UnitPrice, price.UnitOfMeasure, type));
            }
            else
            {
                // A VM with no matching price still gets an entry, priced at 0.00 per hour, so the
                // output has one VMPrice for each VM type record returned.
                vmPrices.Add(new VMPrice(0.00m, "1/Hour", type));
            }
        }

        return vmPrices;
    }
}
