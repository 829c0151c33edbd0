/*
 * Diagnostic states of a broker agent. The implicit members take 0–2 and 5–6, so the values 3 and
 * 7 have no name.
 */
namespace RASAdminEngine.Core.OutputModels.AgentDiagnostic
{
    public enum BrokerDiagnosticState : uint
    {
        Connecting,
        Verified,
        NotVerified,
        InUse = 0x00000004,
        CannotBeUsed,
        NeedUpdate,
        Disabled = 0x00000008,
        NotFound = 0x00000009,
        Standby = 0x0000000A,
        OSNotSupported = 0x0000000B,
    };
}
