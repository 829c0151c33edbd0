/*
 * The three actions that can be taken on sessions when an item is disabled.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum DisableAction : uint
    {
        KeepSessionState = 0,
        DisconnectActiveSessions = 1,
        ResetAllSessions = 2
    }
}
