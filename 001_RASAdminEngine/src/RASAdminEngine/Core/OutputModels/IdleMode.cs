/*
 * Idle detection: only without an active session (0), or with or without one (1).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum IdleMode : uint
    {
        NoActiveSession = 0,
        WithOrWithoutSession = 1,
    }
}
