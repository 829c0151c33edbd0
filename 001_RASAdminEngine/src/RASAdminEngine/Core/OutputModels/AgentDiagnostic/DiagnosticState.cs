/*
 * Diagnostic states reported for agents. Implicit members count up from the last explicit value,
 * which leaves gaps at 12, 14, 19 and 21.
 */
namespace RASAdminEngine.Core.OutputModels.AgentDiagnostic
{
    public enum DiagnosticState : uint
    {
        StartCheck = 0,
        NotVerified,
        Pending,
        Error,
        OK,     //4
        NeedsUpdate,
        PortMismatch,
        Synchronising,
        TSDisabled,
        PreChecking,
        RebootPending,
        TSInstalling,
        Rebooting = 0x000000D,
        LogonDrainUntilReboot = 0x000000F,
        /// <summary>
        /// LogonDrain, LogonDisable and SchedRebootPending follow 0x0F, so they take 16, 17 and 18.
        /// </summary>
        LogonDrain,
        LogonDisable,
        SchedRebootPending,
        StartCheckUDP = 0x000014,         //20
        NotFound = 0x000016,
        FIPSModeFailed = 0x00000017,
        FIPSModeUnsupported = 0x00000018,
        FSLogixNotAvail = 0x00000019,
        OSNotSupported = 0x0000001A,
        SchedShutdownPending = 0x0000001B,
        FailedPerfCounters = 0x0000001C,

        NotInstalled = 0x000100,          //256
    }
}
