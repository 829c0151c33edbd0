/*
 * Defines audit setting names and values: on and off logging values, exclusion lists, archive
 * timing, and filter field names. Time spans are built from a 3600-second hour. The archive
 * default and its limits are written in terms of those spans, so they change together. Exclusion
 * defaults are plain strings in which each entry ends with the "*" character held in the paired
 * P_S_ constant.
 */
namespace RASAdminEngine.Core.CppConstants
{
	using System.Net.Sockets;
	using System.Management.Automation;
	/// <summary>
	/// Summary description for AuditConsts.
	/// </summary>
	public static class AuditConsts {
		// Values
		public const int P_V_LOGGING_DISABLED              = 0;
		/// <summary>
		/// The two logging values are 0 and 1, so any other stored number matches neither.
		/// </summary>
		public const int P_V_LOGGING_ENABLED               = 1;

		// Attributes
		public const string P_E_AUDIT_ON                   = "AuditOn";
		public const string P_E_AUDITEXCLUDEPROC          = "ExcludeProc";
		public const string P_S_AUDITEXCLUDEPROC          = "*";
		/// <summary>
		/// Three process names, each followed by "*", the character in P_S_AUDITEXCLUDEPROC.
		/// </summary>
		public const string P_D_AUDITEXCLUDEPROC_FSLOGIX  = "frxccd.exe*frxccds.exe*frxsvc.exe*";
		/*
		frxccd.exe
		Filer Client service (even if is a client service, it only runs on the server in our setup)
        frxccds.exe
        Filer Admin Service

        frxsvc.exe
        Filer service (exits since 2.2, but only in version 2.9 and later, we fixed the configuration).
		*/
		public const string P_E_AUDITEXCLUDEEXT           = "ExcludeExt";
		public const string P_S_AUDITEXCLUDEEXT           = "*";
		/// <summary>
		/// Two file extensions, each followed by "*", the character in P_S_AUDITEXCLUDEEXT. The
		/// separator also ends the string, not only the gaps between entries.
		/// </summary>
		public const string P_D_AUDITEXCLUDEEXT           = ".vhd*.vhdx*";
		public const string P_E_REPLICATEAUDITINGTOALLSITES = "RepAudit";
		public const bool   P_D_REPLICATEAUDITINGTOALLSITES = true;
		public const string P_E_SYNCSETTSAUDITS                   = "SynchSettsAudit";
		public const bool   P_D_SYNCSETTSAUDITS                   = true;


		// Archiving settings
		public const int ONE_WEEK_INSEC   = 3600 * 24 * 7;
		/// <summary>
		/// Months here are 28 days and the year is 336 days (12 × 28). That makes ONE_MONTH_INSEC
		/// 2,419,200 seconds, THREE_MONTHS_INSEC 7,257,600 and ONE_YEAR_INSEC 29,030,400, against
		/// 604,800 for a week. All of them fit in an int, whose largest value is 2,147,483,647.
		/// </summary>
		public const int ONE_MONTH_INSEC  = 3600 * 24 * 28;
		public const int THREE_MONTHS_INSEC   = 3600 * 24 * 84;
		public const int ONE_YEAR_INSEC   = 3600 * 24 * 336;
		public const string P_E_AUDITARCHIVE_TIMESECS     = "ArchiveTimeSecs";
		/// <summary>
		/// The value 7,257,600 seconds lies between the 604,800 minimum and the 29,030,400 maximum
		/// below. The trailing comments name the spans.
		/// </summary>
		public const int    P_D_AUDITARCHIVE_TIMESECS     = AuditConsts.THREE_MONTHS_INSEC;    // 3 months
		public const int    P_V_AUDITARCHIVE_TIMESECS_MIN = AuditConsts.ONE_WEEK_INSEC;        // 1 week
		public const int    P_V_AUDITARCHIVE_TIMESECS_MAX = AuditConsts.ONE_YEAR_INSEC;        // 1 year
		public const string P_E_AUDITARCHIVE_ENABLED      = "ArchiveEnabled";
		public const bool   P_D_AUDITARCHIVE_ENABLED      = false;
		public const string P_E_AUDITARCHIVE_START        = "Start";
		public const string P_E_AUDITARCHIVE_REPEAT       = "Repeat";
		public const int    P_D_AUDITARCHIVE_REPEAT       = 6;
		public const string P_E_AUDITARCHIVE_DAY          = "Day";
		public const uint   P_D_AUDITARCHIVE_DAY          = 1;

		// Filter Settings
		public const string P_K_AUDITFILTERING               = "AuditFiltering";
		public const string P_E_AUDITFILTER_KEY             = "Key";
		/// <summary>
		/// These identifiers spell FITLER while the key above spells FILTER. Only the identifiers
		/// differ; the text values are spelled normally.
		/// </summary>
		public const string P_E_AUDITFITLER_TIME            = "Time";
		public const string P_E_AUDITFITLER_SESSION         = "Session";
		public const string P_E_AUDITFITLER_TIMEFORMAT      = "TimeFormat";
		public const string P_E_AUDITFITLER_DATEFORMAT      = "DateFormat";
		public const string P_E_AUDITFITLER_AM_DESIGNATOR   = "AMDesignator";
		public const string P_E_AUDITFITLER_PM_DESIGNATOR   = "PMDesignator";
		public const string P_E_AUDITFITLER_DATETIMEBIAS    = "DateTimeBias";
		public const string P_E_AUDITFITLER_SITES           = "Sites";
		public const string P_E_AUDITFITLER_TABLES          = "Tables";
		public const string P_E_AUDITFITLER_ACTIONS         = "Actions";
		public const string P_E_AUDITFITLER_REVERT          = "Revert";
		public const string P_E_AUDITFITLER_DEFAULTOBJS     = "DefaultObjs";
	}


}
