using CostInsights.Infrastructure.Interfaces;

namespace CostInsights.Infrastructure.Persistency;

/// <summary>
/// Provides information about the directory structure used for storing runtime data for the cost retrieval service,
/// including paths for data folders and dump subfolders.
/// </summary>
/// <remarks>This class is typically used to access or configure the locations where runtime data and dumps are
/// stored. Ensure that the specified directories have appropriate permissions for read and write operations, especially
/// in multi-user environments.</remarks>
/// <param name="providedPath">The path to the CostRetrievalServiceRuntimeData folder, that really is inside of the "main" runtime data folder.
/// If not set, a default path will be used, defaults to "CostRetrievalServiceRuntimeData" </param>
public class CostsRuntimeDataDirectory : IRuntimeDataDirectory
{
    public string RuntimeDataFolderPath { get; set; }

    public string RuntimeDataDumpsFolderPath { get; set; }

    public CostsRuntimeDataDirectory(string? providedPath = null)
    {
        // Only null falls back to the folder next to the executable. An empty string is kept and
        // makes the directory creation below throw.
        RuntimeDataFolderPath = providedPath ??
            Path.Combine(AppContext.BaseDirectory, "CostRetrievalServiceRuntimeData");

        if (!Directory.Exists(RuntimeDataFolderPath))
        {
            Directory.CreateDirectory(RuntimeDataFolderPath);
        }

        // The dumps folder is always under the machine-wide application data folder, whatever
        // providedPath was. The backslashes are Windows separators.
        RuntimeDataDumpsFolderPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            @"Elratix\RASLogs\CostInsights\RuntimeDataDumps");

        // Creation failures throw from the constructor, so no instance exists unless both folders
        // exist.
        if (!Directory.Exists(RuntimeDataDumpsFolderPath))
        {
            Directory.CreateDirectory(RuntimeDataDumpsFolderPath);
        }
    }
}
