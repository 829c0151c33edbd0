/*
 * Publishing source. HostPool and Group share 1, and Host and Server share 2.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum PublishFrom : uint
    {
        All = 0,
        HostPool = 1,
        Group = 1,
        Host = 2,
        Server = 2,
    };
}
