/*
 * Higher-level Azure contract: besides accepting connection details, it returns costs for
 * component ids on a date, managed disk data for disk ids on a date, and VM types with prices.
 */
using CostInsights.Domain.Aggregates.AzureAggregate;
using CostInsights.Infrastructure.Azure;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface IAzureRepository
    {
        bool TrySetAzureConnectionDetails(AzureConnectionDetails azureConnectionDetails);
        Task<IEnumerable<AzureCostsQueryResult>> GetAzureCosts(IEnumerable<string> componentIds, DateTime dateAt);

        Task<IEnumerable<AzureManagedDiskData>> GetManagedDiskPrices(IEnumerable<string> diskIds, DateTime dateAt);

        Task<IEnumerable<VMPrice>> GetVMTypesAndPrices(IEnumerable<string> componentIds);
    }
}
