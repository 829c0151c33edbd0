/*
 * Holds the scheduler's compile-time constants: log-level codes, the names of setting keys and
 * entries, the values those entries can take, defaults, and prelaunch timer figures. Default
 * constants are written in terms of the value constants they select, so changing a value constant
 * also changes the default that names it. Because these are C# const fields, any other assembly
 * that uses them stores the numbers and strings in its own code, so it must be recompiled after an
 * edit here.
 */
using System;

namespace RASAdminEngine.Core.CppConstants
{
    /// <summary>
    /// Holds only constants and has no state, so members are read directly, for example
    /// SchedulerConsts.P_D_SCHED_ACTION.
    /// </summary>
    public static class SchedulerConsts
    {
        #region Scheduler.h

        /// <summary>
        /// The log codes run without gaps from 0 (error) to 4 (all complete), so each code is
        /// distinct.
        /// </summary>
        public const int SCHED_LOG_ERROR = 0;
        public const int SCHED_LOG_INFO = 1;
        public const int SCHED_LOG_STARTED = 2;
        public const int SCHED_LOG_FINISHED = 3;
        public const int SCHED_LOG_ALLCOMPLETE = 4;
        public const string P_K_SCHEDLIST = "SchedList";
        public const string P_K_VDISCHEDULER = "VDIScheduler";
        public const string P_E_SCHED_ONDISABLE = "OnSchedDis";
        public const string P_E_SCHED_TARGETID = "TargetID";
        public const string P_E_SCHED_TARGETIDS = "TargetIDs";
        /// <summary>
        /// The on-disable values 0 to 2 and the maintenance logoff value 3 share one number
        /// sequence, so a stored value of 3 means maintenance logoff.
        /// </summary>
        public const int P_V_SCHED_ONDISABLE_KEEP = 0;
        public const int P_V_SCHED_ONDISABLE_DISC = 1;
        public const int P_V_SCHED_ONDISABLE_RESET = 2;
        public const int P_V_SCHED_ONMAINTENANCE_LOGOFF = 3;
        /// <summary>
        /// Evaluates to 0, the keep value.
        /// </summary>
        public const int P_D_SCHED_ONDISABLE = (P_V_SCHED_ONDISABLE_KEEP);
        /// <summary>
        /// The action codes run from 0 to 9 with no repeats; each one selects a single action, and
        /// the default below evaluates to 0, disable.
        /// </summary>
        public const int P_V_SCHED_ACTION_DISABLE = 0;
        public const int P_V_SCHED_ACTION_REBOOT = 1;
        public const int P_V_SCHED_ACTION_REBOOT_DRAINMODE = 2;
        public const int P_V_SCHED_ACTION_START = 3;
        public const int P_V_SCHED_ACTION_SHUTDOWN = 4;
        public const int P_V_SCHED_ACTION_SHUTDOWN_DRAINMODE = 5;
        public const int P_V_SCHED_ACTION_MAINTENANCE_WINDOW = 6;
        public const int P_V_SCHED_ACTION_RECREATE = 7;
        public const int P_V_SCHED_ACTION_RECREATE_DRAINMODE = 8;
        public const int P_V_SCHED_ACTION_APPCLEANUP = 9;
        public const int P_D_SCHED_ACTION = (P_V_SCHED_ACTION_DISABLE);
        public const bool P_D_SCHED_MAINTENANCEWINDOW_FORCELOGOFF = true;
        /// <summary>
        /// Declared as uint, unlike most numeric constants here, so mixing it with int values in
        /// arithmetic needs a cast or widening.
        /// </summary>
        public const uint P_D_SCHED_SENDMSG_BEFORE = 60;
        public const int P_D_REBOOT_COMPLETE_IN = 600;
        public const int P_D_REBOOT_FORCE_AFTER_OLD = 3600;
        /// <summary>
        /// Minimum and maximum for the complete-in value; the default 600 and the 3600 above both
        /// fall inside the range from 60 to 2592000.
        /// </summary>
        public const int P_V_REBOOT_COMPLETE_IN_MIN = 60;
        public const int P_V_REBOOT_COMPLETE_IN_MAX = 2592000;
        public const int P_D_FORCE_AFTER = 900;
        /// <summary>
        /// Uses the same upper bound, 2592000, as the complete-in maximum.
        /// </summary>
        public const int P_V_DISABLE_DURATION_MAX = 2592000;
        public const string P_E_SCHEDENTRY_GROUP = "Group";
        public const string P_E_SCHEDENTRY_MSGTITLE = "Title";
        public const string P_E_SCHEDENTRY_MSG = "Msg";
        public const string P_E_SCHEDENTRY_SENDMSGBEFORE = "SendMsgBefore";
        public const string P_E_SCHEDENTRY_COMPLETEIN = "CompleteIn";
        public const string P_E_SCHEDENTRY_DRAINMODE = "DrainMode";
        public const string P_E_SCHEDENTRY_FORCEAFTER = "ForceAfter";
        public const string P_E_SCHEDENTRY_SENDMSG_BEFOREAFTER = "SendMsgBeforeAfter";
        /// <summary>
        /// Send-before is 0 and send-after is 1, and the default evaluates to 0, so messages go
        /// before unless the entry says otherwise.
        /// </summary>
        public const int P_V_SCHEDENTRY_SENDMSG_BEFORE = 0;
        public const int P_V_SCHEDENTRY_SENDMSG_AFTER = 1;
        public const int P_D_SCHEDENTRY_SENDMSG_BEFOREAFTER = (P_V_SCHEDENTRY_SENDMSG_BEFORE);
        public const string P_E_SCHEDENTRY_ENFORCEONINACTIVE = "EnforceOnInactive";
        public const bool P_D_SCHEDENTRY_ENFORCEONINACTIVE = false;
        public const string P_E_SCHEDENTRY_TRIGGERSESSIONDOWN = "TriggerSessionDown";
        public const bool P_D_SCHEDENTRY_TRIGGERSESSIONDOWN = false;
        public const string P_E_SCHEDENTRY_TARGETHOSTS = "TargetHosts";
        public const string P_E_SCHED_POWERON_PERC = "PowerOnPercentage";
        public const int P_D_SCHED_POWERON_PERC = 20;
        public const string P_E_SCHED_POWERON_SERVERS = "NoServersPowerOn";
        public const int P_D_SCHED_POWERON_SERVERS = 1;
        public const string P_E_SCHED_POWERON_TYPE = "PowerOnType";
        /// <summary>
        /// The power-on type decides which count is used: type 0 uses the percentage entry (default
        /// 20) and type 1 uses the server-count entry (default 1); the default type is 0.
        /// </summary>
        public const int P_V_SCHED_POWERON_TYPE_PERC = 0;
        public const int P_V_SCHED_POWERON_TYPE_SERVERS = 1;
        public const int P_D_SCHED_POWERON_TYPE = (P_V_SCHED_POWERON_TYPE_PERC);
        public const string P_E_SCHED_HOSTPOOL_TYPE = "HPType";
        public const int P_D_SCHED_HOSTPOOL_TYPE = 0;
        public const string P_E_SCHED_POWERON_ALLASSIGNEDGUESTS = "PowerOnAllAssignedGuests";
        public const bool P_D_SCHED_POWERON_ALLASSIGNEDGUESTS = true;
        /// <summary>
        /// The un-assign choice uses ID 0, and both of its display names are fixed strings.
        /// </summary>
        public const int SCHEDULER_UNASSIGN_SCHEDID = (0);
        public const string SCHEDULER_UNASSIGN_SCHEDNAME = ("Un-assign");
        public const string SCHEDULER_CANCEL_UNASSIGN_SCHEDNAME = ("Cancel Un-assign");

        #region VDI AutoUpgrade scheduler config (Scheduler.h)
        public const string P_K_AUTOUPGRADE_SETTINGS = "AutoUpgrade";
        #endregion

        #region TC scheduler (Scheduler.h)
        public const string P_K_TCSCHEDLIST = "TCScheduler";
        public const string P_E_TCSCHED_ACTION = "Action";
        public const string P_E_TCSCHED_START = "Start";
        public const string P_E_TCSCHED_END = "End";
        public const string P_E_TCSCHED_ENABLED = "Enabled";
        public const string P_E_TCSCHED_UINAME = "UIName";
        public const string P_E_TCSCHED_DESCRIPTION = "Description";
        public const string P_E_TCSCHED_SITEID = "SiteID";
        public const string P_E_TCSCHED_GROUPID = "GroupID";
        public const string P_E_TCSCHED_MAC_ADDRESS = "MacAddress";
        public const string P_E_TSSCHED_MESSAGES = "Messages";
        /// <summary>
        /// The value holds a printf-style %d placeholder, so building a real entry name means
        /// replacing %d with an index; string.Format's {0} syntax will not fill it.
        /// </summary>
        public const string P_E_TSSCHED_MESSAGE = "Msg_%d";
        public const string P_E_SCHED_INHERIT = "InheritMainenanceSchedule";
        /// <summary>
        /// The action codes are written in hex, and the target kinds below are 1 for a single thin
        /// client and 2 for a group; the target kinds are uint, while the action codes are int.
        /// </summary>
        public const int P_V_TCSCHED_ACTION_SWITCHON = (0x0030);
        public const int P_V_TCSCHED_ACTION_SWITCHOFF = (0x0081);
        public const int P_V_TCSCHED_ACTION_REBOOT = (0x0050);
        public const int P_V_TCSCHED_ACTION_LOGOFF = (0x0070);
        public const int P_V_TCSCHED_ACTION_LOCK = (0X0089);
        public const uint P_V_TCSCHED_TARGET_TC = (0x0001);
        public const uint P_V_TCSCHED_TARGET_TCGROUP = (0x0002);

        /// <summary>
        /// Each of these strings holds the literal text of a tuple of constant names; C# does not
        /// evaluate the names inside the quotes, so a consumer receives that text and not numbers.
        /// </summary>
        public const string P_V_TCSCHED_ACTION_SWITCHON_TC =
                                "(P_V_TCSCHED_ACTION_SWITCHON, P_V_TCSCHED_TARGET_TC)";
        public const string P_V_TCSCHED_ACTION_SWITCHON_TCGROUP =
                                "(P_V_TCSCHED_ACTION_SWITCHON, P_V_TCSCHED_TARGET_TCGROUP)";
        public const string P_V_TCSCHED_ACTION_SWITCHOFF_TC =
                                "(P_V_TCSCHED_ACTION_SWITCHOFF, P_V_TCSCHED_TARGET_TC)";
        public const string P_V_TCSCHED_ACTION_SWITCHOFF_TCGROUP =
                                "(P_V_TCSCHED_ACTION_SWITCHOFF, P_V_TCSCHED_TARGET_TCGROUP)";
        public const string P_V_TCSCHED_ACTION_REBOOT_TC =
                                "(P_V_TCSCHED_ACTION_REBOOT, P_V_TCSCHED_TARGET_TC)";
        public const string P_V_TCSCHED_ACTION_REBOOT_TCGROUP =
                                "(P_V_TCSCHED_ACTION_REBOOT, P_V_TCSCHED_TARGET_TCGROUP)";
        public const string P_V_TCSCHED_ACTION_LOGOFF_TC =
                                "(P_V_TCSCHED_ACTION_LOGOFF, P_V_TCSCHED_TARGET_TC)";
        public const string P_V_TCSCHED_ACTION_LOGOFF_TCGROUP =
                                "(P_V_TCSCHED_ACTION_LOGOFF, P_V_TCSCHED_TARGET_TCGROUP)";
        public const string P_V_TCSCHED_ACTION_LOCK_TC =
                             "(P_V_TCSCHED_ACTION_LOCK, P_V_TCSCHED_TARGET_TC)";
        public const string P_V_TCSCHED_ACTION_LOCK_TCGROUP =
                             "(P_V_TCSCHED_ACTION_LOCK, P_V_TCSCHED_TARGET_TCGROUP)";
        /// <summary>
        /// The default is the same text as the switch-on single-target string.
        /// </summary>
        public const string P_D_TCSCHED_ACTION =
                                (P_V_TCSCHED_ACTION_SWITCHON_TC);
        public const string P_E_TCSCHED_REPEAT = "Rep";
        /// <summary>
        /// The repeat modes run from 0 to 6, and the default is 2, every week; mode 6 reads the
        /// SpecificDays bitmask below.
        /// </summary>
        public const int P_V_REPEAT_NEVER = 0;
        public const int P_V_REPEAT_EVERY_DAY = 1;
        public const int P_V_REPEAT_EVERY_WEEK = 2;
        public const int P_V_REPEAT_EVERY_2WEEKS = 3;
        public const int P_V_REPEAT_EVERY_MONTH = 4;
        public const int P_V_REPEAT_EVERY_YEAR = 5;
        public const int P_V_REPEAT_SPECIFIC_DAYS = 6;
        public const int P_D_TCSCHED_REPEAT = (P_V_REPEAT_EVERY_WEEK);
        public const string P_E_TSSCHED_REPEAT_SPECDAYS = "SpecificDays";
        /// <summary>
        /// Each day gets one bit, from Sunday at bit 0 to Saturday at bit 6; for example, Monday,
        /// Wednesday and Friday combine to 0x02 | 0x08 | 0x20 = 0x2A. The default of 0 selects no
        /// days, and the seven bits match SPECIFIC_NOOF_DAYS.
        /// </summary>
        public const uint P_V_TCSCHED_SPECIFICDAYS_SUN = 0x00000001;
        public const uint P_V_TCSCHED_SPECIFICDAYS_MON = 0x00000002;
        public const uint P_V_TCSCHED_SPECIFICDAYS_TUE = 0x00000004;
        public const uint P_V_TCSCHED_SPECIFICDAYS_WED = 0x00000008;
        public const uint P_V_TCSCHED_SPECIFICDAYS_THUR = 0x00000010;
        public const uint P_V_TCSCHED_SPECIFICDAYS_FRI = 0x00000020;
        public const uint P_V_TCSCHED_SPECIFICDAYS_SAT = 0x00000040;
        public const int SPECIFIC_NOOF_DAYS = 7;
        public const int P_D_TCSCHED_SPECIFICDAYS = 0;

        /// <summary>
        /// The day numbers run from 1 (Sunday) to 7, and each flag equals 1 shifted left by (day
        /// number minus 1); for Wednesday, 4 gives 1 &lt;&lt; 3 = 0x0008. These flags have the same
        /// bit values as the SpecificDays bits above.
        /// </summary>
        public const int CTIME_SUNDAY = 1;        /*  Sunday  */
        public const uint SCHEDULE_FLAG_SUNDAY = 0x0001;
        public const int CTIME_MONDAY = 2;        /*  Monday     */
        public const uint SCHEDULE_FLAG_MONDAY = 0x0002;
        public const int CTIME_TUESDAY = 3;        /*  Tuesday     */
        public const uint SCHEDULE_FLAG_TUESDAY = 0x0004;
        public const int CTIME_WEDNESDAY = 4;        /*  Wednesday  */
        public const uint SCHEDULE_FLAG_WEDNESDAY = 0x0008;
        public const int CTIME_THURSDAY = 5;        /*  Thursday  */
        public const uint SCHEDULE_FLAG_THURSDAY = 0x0010;
        public const int CTIME_FRIDAY = 6;        /*  Friday      */
        public const uint SCHEDULE_FLAG_FRIDAY = 0x0020;
        public const int CTIME_SATURDAY = 7;        /*  Saturday - [1,7] */
        public const uint SCHEDULE_FLAG_SATURDAY = 0x0040;
        #endregion

        #region GatewayScheduler (Scheduler.h)
        public const int PRELAUNCH_TIMER_MINUTES = 15;
        public const int PRELAUNCH_MERGE_RANGE = 30;
        /// <summary>
        /// Evaluates to 15 × 60 × 1000 = 900000. It is built from the literal 15 and not from
        /// PRELAUNCH_TIMER_MINUTES, so changing one of the two does not change the other.
        /// </summary>
        public const int PRELAUNCH_TIMER_MILLISECONDS = 15 * 60 /*in seconds*/ * 1000;
        public const int PRELAUNCH_ENTRY_THRESHOLD = 7;
        #endregion

        #endregion
    }
}
