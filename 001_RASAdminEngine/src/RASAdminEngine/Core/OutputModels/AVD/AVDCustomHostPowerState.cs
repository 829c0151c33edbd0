/*
 * Power states of an AVD host, numbered from Unknown (0) to Deallocated (6).
 */
namespace RASAdminEngine.Core.OutputModels.AVD
{
    public enum AVDCustomHostPowerState : uint
    {
        Unknown = 0,
        Starting = 1,
        Running = 2,
        Stopping = 3,
        Stopped = 4,
        Deallocating = 5,
        Deallocated = 6,
    }
}
