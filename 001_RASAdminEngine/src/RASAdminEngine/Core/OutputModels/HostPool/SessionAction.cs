/*
 * Session actions where NoAction is another name for None, both 2; Disconnect is zero.
 */
namespace RASAdminEngine.Core.OutputModels.HostPool {
    public enum SessionAction : uint {
        Disconnect = 0,
        Logoff = 1,
        None = 2,
        NoAction = None
    }
}
