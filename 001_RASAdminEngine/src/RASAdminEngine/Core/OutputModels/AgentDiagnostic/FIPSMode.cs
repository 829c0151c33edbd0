namespace RASAdminEngine.Core.OutputModels.AgentDiagnostic
{
    /// <summary>
    /// The numbers line up with FIPSModeInfo: 0 disabled, 2 failed, 3 unsupported.
    /// </summary>
    public enum FIPSMode : uint
    {
        Disabled = 0,
        Enabled = 1,
        Failed = 2,
        Unsupported = 3,
    };
}
