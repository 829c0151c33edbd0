/*
 * Defines uint codes for RDS commands and, in a second enum, for RDS session sources, each with
 * explicit non-contiguous values.
 */
namespace RASAdminEngine.Core
{
    /// <summary>
    /// RDS commands.
    /// </summary>
    public enum RDSCmd : uint
    {
        EnableLogons = 1,
        DrainUntilReboot = 2,
        Drain = 3,
        DisableLogonsAndReconnections = 4,
        InstallTSRole = 303,
        Reboot = 304,
        CancelSchedule = 311,
        Shutdown = 309
    }

    /// <summary>
    /// RDS session sources.
    /// </summary>
    public enum RDSessionSource : uint
    {
        RDS = 1,
        VDI = 2,
        AVD = 63,
        /// <summary>
        /// Sets all 32 bits of the uint, above every listed source.
        /// </summary>
        All = 0xFFFFFFFF
    }
}
