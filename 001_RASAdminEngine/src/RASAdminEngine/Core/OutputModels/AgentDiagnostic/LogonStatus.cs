namespace RASAdminEngine.Core.OutputModels.AgentDiagnostic
{
    /// <summary>
    /// Enabled and Disabled are swapped against SessionLoginStatus, and so are the drain values;
    /// map, never cast.
    /// </summary>
    public enum LogonStatus : uint
    {
        Disabled = 0,
        Enabled = 1,
        DrainUntilReboot = 2,
        Drain = 3,
    };
}
