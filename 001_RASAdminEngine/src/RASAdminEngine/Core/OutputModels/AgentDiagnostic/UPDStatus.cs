/*
 * User profile disk status of an agent, numbered 0 to 3.
 */
namespace RASAdminEngine.Core.OutputModels.AgentDiagnostic
{
    public enum UPDStatus : uint
    {
        Disabled = 0,
        Enabled = 1,
        NotSupported = 2,
        Unknown = 3,
    };
}
