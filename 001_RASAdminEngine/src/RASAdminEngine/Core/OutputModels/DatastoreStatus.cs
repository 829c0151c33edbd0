/*
 * Datastore health colour, from Gray (0) to Red (3).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum DatastoreStatus : uint
    {
        Gray = 0,
        Green = 1,
        Yellow = 2,
        Red = 3,
    };
}
