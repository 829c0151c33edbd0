using System;

namespace RASAdminEngine.Core
{
    /// <summary>
    /// Callback delegate for receiving notifications from the unmanaged engine.
    /// </summary>
    /// <param name="peSession">The unmanaged context.</param>
    /// <param name="type">The notification type.</param>
    /// <param name="id">The notification identifier.</param>
    /// <param name="param">The notification parameter.</param>
    /// <param name="data">The optional notification data.</param>
    delegate void NotifCallbackDelegate(IntPtr peSession, PSNotifType type, uint id, IntPtr param, IntPtr data);

    /// <summary>
    /// Callback delegate for forwarding logging messages from the unmanaged engine to the managed.
    /// </summary>
    /// <param name="szMsg">The log message.</param>
    /// <param name="level">The log level.</param>
    delegate void LogCallbackDelegate(IntPtr szMsg, LogLevel level);

    /// <summary>
    /// Enum specifying the log level.
    /// </summary>
    public enum LogLevel : int
    {
        /// <summary>
        /// The values do not follow severity: Information (4) is above Warning (3), so filter by
        /// member, not by numeric comparison.
        /// </summary>
        Verbose = 1,
        Debug = 2,
        Warning = 3,
        Information = 4
    }

    /// <summary>
    /// These are the type codes NotifCallbackDelegate receives; they must keep the numbers the
    /// engine sends.
    /// </summary>
    enum PSNotifType : uint
    {
        SyncNotif = 0x1,
        LogoffNotif = 0x2,
        SupportRequestNotif = 0x3,
        SyncNotifFromAllSites = 0x4,
        IdleWarning = 0x5,
        SessionExpired = 0x6,
        VerboseLog = 0x7,
        UpdateObjNotif = 0x8,
        VerifyADSettings = 0x9,
        AdminRuntimeEvent = 0xa,
        PSNOTIFTYPE_PSECORE = 0xb,
        PSNOTIFTYPE_LOGGING = 0xc
    }

    /// <summary>
    /// Ids of the SupportRequestNotif notifications.
    /// </summary>
    enum EVENTID : uint
    {
        /// <summary>
        /// These values arrive as the id argument of NotifCallbackDelegate.
        /// </summary>
        EV_FileGatheringAttachFilepath = 0x1,
        EV_FileGatheringReportFilepath = 0x2,
        EV_SupportReportCreated = 0x3,
        EV_SupportReportFailed = 0x4
    }
}
