/*
 * A single item command, SortFolder, with the value 1.
 */
namespace RASAdminEngine.Processes.PublishingProc
{
  public enum PubItemCmd : uint
  {
    SortFolder = 1,
  }
}
