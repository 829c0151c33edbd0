using System.Text.Json;
using System.Text.RegularExpressions;
using CostInsights.Domain.DTOs;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.Extensions.Logging;

namespace CostInsights.Infrastructure.Persistency;

/// <summary>
/// Provides logging to a data file, allowing for various data logging actions
/// </summary>
public class CostsRuntimeDataLogger : ICostsRuntimeDataLogger
{
    /// <summary>
    /// This is static, so every instance in this process shares one lock. It does not coordinate
    /// with other processes touching the same files.
    /// </summary>
    private static readonly object objLock = new();
    private ILogger<CostsRuntimeDataLogger> logger;

    private static readonly JsonSerializerOptions jsonOptions = new()
    {
        WriteIndented = true
    };

    /// <summary>
    /// The pattern is anchored only at the end, so any name ending in yyyy-MM-dd passes, as does
    /// one ending in yyyy-MM-dd, underscore, digits, underscore, then one to three digits. Date
    /// parts are not range-checked, so 2024-99-99 is accepted.
    /// </summary>
    private static readonly Regex regex = new Regex(@"\d{4}-\d{2}-\d{2}$|(\d{4}-\d{2}-\d{2}_\d+_\d{1,3}$)", RegexOptions.IgnoreCase);

    private readonly IRuntimeDataDirectory _currentDirectory;

    /// <summary>
    /// Initializes a new instance of the <see cref="CostsRuntimeDataLogger"/> class, which is responsible for
    /// logging runtime data to a specified directory.
    /// </summary>
    /// <param name="currentDirectory">The current runtime data directory used for storing log files.</param>
    /// <param name="logger">An instance of ILogger<CostsRuntimeDataLogger> for logging information and errors encountered during execution.</param>
    public CostsRuntimeDataLogger(IRuntimeDataDirectory currentDirectory, ILogger<CostsRuntimeDataLogger> logger)
    {
        this.logger = logger;
        _currentDirectory = currentDirectory;
    }

    /// <summary>
    /// Determine the data file path based on what we got as a parameter.
    /// </summary>
    /// <param name="date">This can have two formats, one for running the manual report (ex: 2024-10-19), and the second for the all-in-one.bat scenario (ex: 2024-10-19_xxxxx_xxx)</param>
    /// <param name="isDump">Mark this as true when creating a file for the purpose of dump</param>
    public string DetermineFilePath(string date, bool isDump = false)
    {
        // Every public file operation goes through here, so a name that fails the pattern makes
        // each of them log and do nothing.
        if (!regex.IsMatch(date))
        {
            logger.LogError("Invalid file name format.");
            return string.Empty;
        }

        // The input has no extension, so ".json" is appended: "2024-10-19" becomes
        // "2024-10-19.json" and "2024-10-19_123_45" becomes "2024-10-19_123_45.json".
        var correctDumpFileName = Path.ChangeExtension(date, ".json");
        var dataFilePath = Path.Combine(isDump ? _currentDirectory.RuntimeDataDumpsFolderPath :_currentDirectory.RuntimeDataFolderPath, correctDumpFileName);

        return dataFilePath;
    }

    /// <summary>
    /// Writes the specified data to a file.
    /// </summary>
    /// <remarks>This method serializes the data and writes it to a file at the specified location. The naming
    /// convention for the output file is the same as what is provided as parameter.
    /// Maximum amount of logging files should be 30 since we use daily logging.</remarks>
    /// <param name="date">The date which will be used in the name of the file.</param>
    /// <param name="providersData">The in-memory dump for all relevant data that we fetched or derived from the fetched data.</param>
    public void SaveDataToFile(string date, Dictionary<string, ProviderRuntimeData> providersData, bool isDump = false)
    {
        var dataFilePath = DetermineFilePath(date, isDump);
        if (string.IsNullOrEmpty(dataFilePath))
        {
            logger.LogWarning("The file path could not be determined. Data was not saved.");
            return;
        }

        // WriteAllText replaces any file of the same name. Holding the lock keeps a load in this
        // process from reading the file mid-write.
        lock (objLock)
        {
            string jsonData = JsonSerializer.Serialize(providersData, jsonOptions);
            File.WriteAllText(dataFilePath, jsonData);
        }
    }

    /// <summary>
    /// Retrieves data from a specified log file.
    /// </summary>
    /// <remarks>The file path is determined based on the day provided. If the file cannot be located, the
    /// method returns null.</remarks>
    public Dictionary<string, ProviderRuntimeData> LoadDataFromFile(string date)
    {
        // Loads read the runtime folder only. Files written with isDump set are never read back
        // here.
        var dataFilePath = DetermineFilePath(date);
        if (string.IsNullOrEmpty(dataFilePath))
        {
            logger.LogWarning("The file path could not be determined. Data file was not loaded.");
            return null;
        }

        if (!File.Exists(dataFilePath))
        {
            logger.LogError("An error has occured when loading the log file. Data file was not found");
            return null;
        }

        Dictionary<string, ProviderRuntimeData> loadedData;
        lock (objLock)
        {
            // This throws JsonException on malformed content, and returns null if the file holds
            // the JSON literal null.
            loadedData = JsonSerializer.Deserialize<Dictionary<string, ProviderRuntimeData>>(
                File.ReadAllText(dataFilePath));
        }

        return loadedData;
    }

    public void DeleteDataFile(string date)
    {
        // Deletion also targets only the runtime folder, never the dumps folder.
        var dataFilePath = DetermineFilePath(date);
        if (string.IsNullOrEmpty(dataFilePath))
        {
            logger.LogWarning("The file path could not be determined. Data file was not deleted.");
            return;
        }

        if (!File.Exists(dataFilePath))
        {
            logger.LogError("An error has occured when loading the log file. Data file was not deleted");
            return;
        }

        File.Delete(dataFilePath);
    }

    /// <summary>
    /// Retrieves a list of data file dates from the specified log folder.
    /// </summary>
    /// <remarks>This method returns an empty list if no files are found in the specified folder. If the
    /// folder does not exist, an error is logged, and an empty list is returned. Only files with the ".json" extension
    /// are included in the result.</remarks>
    /// <returns>A list of strings representing the names of the data log files. Each string corresponds to a file name (without
    /// the file extension). </returns>
    public List<string> LoadDataDatesToList()
    {
        if (!Directory.Exists(_currentDirectory.RuntimeDataFolderPath))
        {
            logger.LogError("An error has occured when loading the contents of the log folder. No log folder was found");
            return [];
        }

        // Only the top level is searched and names are not checked against the pattern, so any
        // .json file there is listed, including ones DetermineFilePath would reject. Dump files
        // are not included.
        var files = Directory.GetFiles(_currentDirectory.RuntimeDataFolderPath, "*.json")
            .Select(Path.GetFileNameWithoutExtension)
            .ToList();

        return files!;
    }
}
