/*
 * Queue order; OldestFirst is 0, so it is the default value.
 */
namespace RASAdminEngine.Core.OutputModels.WebAdminSettConfig
{
  public enum QueueProcessingOrder : uint
  {
    OldestFirst,
    NewestFirst,
  }
}
