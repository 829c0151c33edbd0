/*
 * File persistence contract for per-provider runtime data keyed by a date string: work out the
 * path, save, load, delete, and list stored dates; isDump defaults to false.
 */
using CostInsights.Domain.DTOs;

namespace CostInsights.Infrastructure.Interfaces;

public interface ICostsRuntimeDataLogger
{
    string DetermineFilePath(string date, bool isDump = false);
    void SaveDataToFile(string date, Dictionary<string, ProviderRuntimeData> providersData, bool isDump = false);
    Dictionary<string, ProviderRuntimeData> LoadDataFromFile(string date);
    void DeleteDataFile(string date);
    List<string> LoadDataDatesToList();
}
