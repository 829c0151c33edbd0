/*
 * Settable paths for a runtime data folder and a dumps folder.
 */
namespace CostInsights.Infrastructure.Interfaces;

public interface IRuntimeDataDirectory
{
    string RuntimeDataFolderPath { get; set; }
    string RuntimeDataDumpsFolderPath { get; set; }
}
