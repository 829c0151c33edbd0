/*
 * Host actions with non-contiguous codes; 1, 3, 5 and 6 have no member.
 */
namespace RASAdminEngine.Core.OutputModels.HostPool {
    public enum PerformAction : uint {
        DoNothing = 0,
        Shutdown = 2,
        Suspend = 4,
        Delete = 7,
        Restart =8,
        Unassign = 9,
        Recreate = 10
    }
}
