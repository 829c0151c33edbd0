/*
 * Holds fixed names, format templates and codes shared by the reporting setup, plus the table of
 * reports to deploy. Several strings are String.Format templates with {0} or {1} placeholders that
 * callers fill; the connection strings take a server and an instance name. REPORTS_STRUCTURE
 * builds one ReportStructure per report, and each one turns its farm mode and group folder into a
 * full catalog path under RAS_REPORTING_FOLDER. Because those paths are assembled from the folder
 * and farm-mode constants, the constants and the table have to stay consistent with each other.
 */
namespace ReportingSSRS
{
    /// <summary>
    /// Every member is a const or a static field, so no instance is ever needed.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Default SQL server host name. Const values are copied into calling assemblies at compile
        /// time, so changing any const here means rebuilding every assembly that uses it.
        /// </summary>
        public const string SQL_IP_Address = "localhost";

        /// <summary>
        /// Name of the reporting database. RAS_CONNECTION_STRING spells this name inline instead of
        /// referencing the constant, so renaming the database means changing both.
        /// </summary>
        public const string RAS_DATABASE_NAME = "RASReporting";
        /// <summary>
        /// Template whose {0} is filled by String.Format; for example, filling it with
        /// "RASREPORTING" yields "Reports_RASREPORTING".
        /// </summary>
        public const string RAS_REPORTS = "Reports_{0}";
        /// <summary>
        /// Same suffix pattern as RAS_REPORTS. The service URL template below has the same
        /// ReportServer_{0} path segment, so formatting both with one value keeps them aligned.
        /// </summary>
        public const string RAS_REPORTSERVER = "ReportServer_{0}";
        /// <summary>
        /// The dollar sign is literal text, because this is a plain literal and not an interpolated
        /// string; only {0} is replaced, giving for example "ReportServer$RASREPORTING".
        /// </summary>
        public const string RAS_REPORTSERVER_SERVICE = "ReportServer${0}";
        /// <summary>
        /// Named instance value, in upper case. Formatting RAS_CONNECTION_STRING with
        /// SQL_IP_Address and this value gives "Data Source=localhost\RASREPORTING" as its first
        /// part.
        /// </summary>
        public const string RAS_SQL_INSTANCE_NAME = "RASREPORTING";

        /// <summary>
        /// Root catalog folder. ReportStructure prefixes every ParentFolder with "/" and this name,
        /// so every report in REPORTS_STRUCTURE ends up beneath it.
        /// </summary>
        public const string RAS_REPORTING_FOLDER = "RASReporting";
        /// <summary>
        /// Separate root folder for the shared data source, kept outside the report tree that hangs
        /// under RAS_REPORTING_FOLDER.
        /// </summary>
        public const string RAS_REPORTINGDS_FOLDER = "RASReportingDS";
        /// <summary>
        /// Built at compile time by concatenating two consts, giving "/RASReportingDS"; it follows
        /// RAS_REPORTINGDS_FOLDER automatically if that name changes.
        /// </summary>
        public const string RAS_DATASOURCE_PATH = "/" + RAS_REPORTINGDS_FOLDER;
        /// <summary>
        /// Account name, held in lower case unlike the mixed-case folder and database names around
        /// it.
        /// </summary>
        public const string RAS_REPORTINGVIEW_USER = "rasreportingview";
        /// <summary>
        /// Web service endpoint template. The host and port are fixed inside the string, so only
        /// the {0} suffix varies, and that suffix should match the one used for RAS_REPORTSERVER.
        /// </summary>
        public const string RAS_REPORTSERVICE_URL = "http://localhost:8085/ReportServer_{0}/ReportService2010.asmx";
        /// <summary>
        /// ADO.NET connection string template. {0} is the server and {1} the instance, and the
        /// escaped pair in the literal produces the single backslash between them. Initial
        /// Catalog=master targets the system database, so a connection succeeds even where
        /// RASReporting does not exist yet. Integrated Security uses the Windows identity of the
        /// running process.
        /// </summary>
        public const string RAS_MASTER_CONNECTION_STRING = "Data Source={0}\\{1};Initial Catalog=master;Integrated Security=True";
        /// <summary>
        /// Same template aimed at the reporting database. Formatting it with "localhost" and
        /// "RASREPORTING" yields a Data Source of localhost\RASREPORTING, Initial Catalog
        /// RASReporting and integrated security.
        /// </summary>
        public const string RAS_CONNECTION_STRING = "Data Source={0}\\{1};Initial Catalog=RASReporting;Integrated Security=True;";

        /// <summary>
        /// Highest database version number this code knows. As a const, its value is fixed into
        /// callers at build time.
        /// </summary>
        public const int LATESTDBVERSION = 44;
        /// <summary>
        /// Name string for the data source item. It is separate from RAS_DATASOURCE_PATH, which
        /// holds only the folder path.
        /// </summary>
        public const string DATASOURCE_NAME = "dsReporting";

        /// <summary>
        /// Folder name that contains a space, unlike the other folder names defined here.
        /// </summary>
        public const string TUXREPORTS_FOLDER = "RAS Reports";

        /// <summary>
        /// Key names for the viewing user, database instance, SQL server address and admin user
        /// settings. Lookups by key match the exact text, so treat these names as fixed once values
        /// have been stored under them.
        /// </summary>
        public const string REG_VIEWING_USER_KEY = "ViewingUser";
        public const string REG_DB_INSTANCE_KEY = "DBInstance";
        public const string REG_SQL_IP_ADDRESS = "SQLIPAddress";
        public const string REG_ADMIN_USERNAME = "AdminUsername";

        /// <summary>
        /// Farm mode strings double as path segments. ReportStructure places them right after
        /// RAS_REPORTING_FOLDER, so reports land under /RASReporting/Standard/... or
        /// /RASReporting/Broker/...
        /// </summary>
        public const string FARM_MODE_STANDARD = "Standard";
        /// <summary>
        /// Three entries in REPORTS_STRUCTURE use this mode, and each reuses an .rdl file that is
        /// also deployed under the Standard tree.
        /// </summary>
        public const string FARM_MODE_BROKER = "Broker";

        /// <summary>
        /// Error code strings in the rs-prefixed form used by the Reporting Services web service.
        /// Ordinary string equality is case-sensitive, so the exact text and casing here matter in
        /// any comparison.
        /// </summary>
        public const string ERRORCODE_ITEMNOTFOUND = "rsItemNotFound";
        public const string ERRORCODE_ACCESSDENIED = "rsAccessDenied";
        public const string ERRORCODE_INVALIDNAME = "rsInvalidItemName";
        /// <summary>
        /// Signals that an item with the same name already exists at the target path, as distinct
        /// from rsItemNotFound above.
        /// </summary>
        public const string ERRORCODE_ITEMEXISTS = "rsItemAlreadyExists";
        public const string ERRORCODE_MISSINGPARAM = "rsMissingParameter";

        /// <summary>
        /// These two codes lack the rs prefix, so they cannot collide with any of the service codes
        /// above.
        /// </summary>
        public const string ERRORCODE_SETVIEWERPERMS = "setViewerPerms";
        public const string ERRORCODE_SETSYSTEMPERMS = "setSystemPerms";

        /// <summary>
        /// Distinct integer codes 1 to 4 that rise from the first name listed to the last; any
        /// range test such as less-than depends on that order.
        /// </summary>
        public const int OS_WindowsServer_2012_R2 = 1;
        public const int OS_WindowsServer_2012 = 2;
        public const int OS_WindowsServer_2008_R2 = 3;
        public const int OS_WindowsServer_2008 = 4;

        /// <summary>
        /// Deployment table, read in array order. Each entry's farm mode and group folder become a
        /// path; for example, the first entry gets ParentFolder "/RASReporting/Standard/0001.Users
        /// reports" and name "0001.Sessions activity for all users". Four-digit prefixes keep
        /// string sorting in numeric order: "0010" sorts after "0009", whereas "10" would sort
        /// before "9". Prefixes restart at 0001 in each group. The same .rdl file can appear more
        /// than once under different folders. The readonly modifier stops the field from being
        /// reassigned but does not stop array elements from being replaced.
        /// </summary>
        public static readonly ReportStructure[] REPORTS_STRUCTURE =
        {
            new ReportStructure("Users Activity.rdl", "0001.Sessions activity for all users", "0001.Users reports", FARM_MODE_STANDARD),
            new ReportStructure("User Session Activity.rdl", "0002.Sessions activity for user", "0001.Users reports", FARM_MODE_STANDARD),
            new ReportStructure("Applications Usage by User.rdl", "0003.Application usage for user", "0001.Users reports", FARM_MODE_STANDARD),
            new ReportStructure("Devices Used by user.rdl", "0004.Device usage for user", "0001.Users reports", FARM_MODE_STANDARD),
            new ReportStructure("Client Operating System Used by user.rdl", "0005.Client operating system usage for user", "0001.Users reports", FARM_MODE_STANDARD),
            new ReportStructure("Full User Information.rdl", "0006.Full user information", "0001.Users reports", FARM_MODE_STANDARD),

            new ReportStructure("Group Activity.rdl", "0001.Sessions activity for all groups", "0002.User groups reports", FARM_MODE_STANDARD),
            new ReportStructure("Group Session Activity.rdl", "0002.Sessions activity for group", "0002.User groups reports", FARM_MODE_STANDARD),
            new ReportStructure("Applications Usage by Group.rdl", "0003.Application usage for group", "0002.User groups reports", FARM_MODE_STANDARD),
            new ReportStructure("Devices Used by group.rdl", "0004.Device usage for group", "0002.User groups reports", FARM_MODE_STANDARD),
            new ReportStructure("Client Operating System Used by group.rdl", "0005.Client operating system usage for group", "0002.User groups reports", FARM_MODE_STANDARD),

            new ReportStructure("Devices Used.rdl", "0001.Devices used", "0003.Devices reports", FARM_MODE_STANDARD),
            new ReportStructure("Client Operating System Used.rdl", "0002.Client operating system used", "0003.Devices reports", FARM_MODE_STANDARD),
            new ReportStructure("Parallels Client Version Used.rdl", "0003.Parallels client version used", "0003.Devices reports", FARM_MODE_STANDARD),

            new ReportStructure("Sessions activity for RD session hosts.rdl", "0001.Sessions activity for RD Session Host", "0004.Servers activity reports", FARM_MODE_STANDARD),
            new ReportStructure("Sessions activity for VDI provider.rdl", "0002.Sessions activity for VDI Provider", "0004.Servers activity reports", FARM_MODE_STANDARD),
            new ReportStructure("Sessions activity for AVD provider.rdl", "0003.Sessions activity for AVD Provider", "0004.Servers activity reports", FARM_MODE_STANDARD),
            new ReportStructure("Sessions activity for RDSH Pool.rdl", "0004.Sessions activity for RD Session Host Pool", "0004.Servers activity reports", FARM_MODE_STANDARD),
            new ReportStructure("Sessions activity for VDI Pool.rdl", "0005.Sessions activity for VDI Host Pool", "0004.Servers activity reports", FARM_MODE_STANDARD),
            new ReportStructure("Sessions activity for AVD Pool.rdl", "0006.Sessions activity for AVD Host Pool", "0004.Servers activity reports", FARM_MODE_STANDARD),
            new ReportStructure("Gateways Tunnelled Sessions.rdl", "0007.Secure Gateways tunnelled sessions", "0004.Servers activity reports", FARM_MODE_STANDARD),

            new ReportStructure("RD session hosts health.rdl", "0001.RD Session Host health", "0005.Servers health reports", FARM_MODE_STANDARD),
            new ReportStructure("VDI providers health.rdl", "0002.VDI Providers health", "0005.Servers health reports", FARM_MODE_STANDARD),
            new ReportStructure("Remote PCs health.rdl", "0003.Remote PCs health", "0005.Servers health reports", FARM_MODE_STANDARD),

            new ReportStructure("Gateways health.rdl", "0004.Secure Gateways health", "0005.Servers health reports", FARM_MODE_STANDARD),
            new ReportStructure("Publishing agents health.rdl", "0005.Connection Broker health", "0005.Servers health reports", FARM_MODE_STANDARD),
            new ReportStructure("Enrollment servers health.rdl", "0006.Enrollment Servers health", "0005.Servers health reports", FARM_MODE_STANDARD),

            new ReportStructure("Applications Usage.rdl", "0001.Activity for all applications", "0006.Applications reports", FARM_MODE_STANDARD),
            new ReportStructure("Activity for Application.rdl", "0002.Activity for application", "0006.Applications reports", FARM_MODE_STANDARD),

            new ReportStructure("Logon Duration for all users.rdl", "0001.Logon duration for all users", "0007.Logon duration reports", FARM_MODE_STANDARD),
            new ReportStructure("Logon Duration for User.rdl", "0002.Logon duration for user", "0007.Logon duration reports", FARM_MODE_STANDARD),

            new ReportStructure("Logon Duration for RD session hosts.rdl", "0003.Logon duration for RD Session Host", "0007.Logon duration reports", FARM_MODE_STANDARD),
            new ReportStructure("Logon Duration for VDI provider.rdl", "0004.Logon duration for VDI Provider", "0007.Logon duration reports", FARM_MODE_STANDARD),
            new ReportStructure("Logon Duration for AVD provider.rdl", "0005.Logon duration for AVD Provider", "0007.Logon duration reports", FARM_MODE_STANDARD),
            new ReportStructure("Logon Duration for RDSH Pool.rdl", "0006.Logon duration for RD Session Host Pool", "0007.Logon duration reports", FARM_MODE_STANDARD),
            new ReportStructure("Logon Duration for VDI Pool.rdl", "0007.Logon duration for VDI Host Pool", "0007.Logon duration reports", FARM_MODE_STANDARD),
            new ReportStructure("Logon Duration for AVD Pool.rdl", "0008.Logon duration for AVD Host Pool", "0007.Logon duration reports", FARM_MODE_STANDARD),

            new ReportStructure("UX Evaluator for all users.rdl", "0001.UX Evaluator for all users", "0008.UX Evaluator reports", FARM_MODE_STANDARD),
            new ReportStructure("UX Evaluator for user.rdl", "0002.UX Evaluator for user", "0008.UX Evaluator reports", FARM_MODE_STANDARD),

            new ReportStructure("UX Evaluator for RD session hosts.rdl", "0003.UX Evaluator for RD Session Host", "0008.UX Evaluator reports", FARM_MODE_STANDARD),
            new ReportStructure("UX Evaluator for VDI provider.rdl", "0004.UX Evaluator for VDI Provider", "0008.UX Evaluator reports", FARM_MODE_STANDARD),
            new ReportStructure("UX Evaluator for AVD provider.rdl", "0005.UX Evaluator for AVD Provider", "0008.UX Evaluator reports", FARM_MODE_STANDARD),
            new ReportStructure("UX Evaluator for RDSH Pool.rdl", "0006.UX Evaluator for RD Session Host Pool", "0008.UX Evaluator reports", FARM_MODE_STANDARD),
            new ReportStructure("UX Evaluator for VDI Pool.rdl", "0007.UX Evaluator for VDI Host Pool", "0008.UX Evaluator reports", FARM_MODE_STANDARD),
            new ReportStructure("UX Evaluator for AVD Pool.rdl", "0008.UX Evaluator for AVD Host Pool", "0008.UX Evaluator reports", FARM_MODE_STANDARD),

            new ReportStructure("Connection Quality for all users.rdl", "0001.Connection quality for all users", "0009.Connection quality reports", FARM_MODE_STANDARD),
            new ReportStructure("Connection Quality for user.rdl", "0002.Connection quality for user", "0009.Connection quality reports", FARM_MODE_STANDARD),

            new ReportStructure("Connection Quality for RD session hosts.rdl", "0003.Connection quality for RD Session Host", "0009.Connection quality reports", FARM_MODE_STANDARD),
            new ReportStructure("Connection Quality for VDI provider.rdl", "0004.Connection quality for VDI Provider", "0009.Connection quality reports", FARM_MODE_STANDARD),
            new ReportStructure("Connection Quality for AVD provider.rdl", "0005.Connection quality for AVD Provider", "0009.Connection quality reports", FARM_MODE_STANDARD),
            new ReportStructure("Connection Quality for RDSH Pool.rdl", "0006.Connection quality for RD Session Host Pool", "0009.Connection Quality reports", FARM_MODE_STANDARD),
            new ReportStructure("Connection Quality for VDI Pool.rdl", "0007.Connection quality for VDI Host Pool", "0009.Connection Quality reports", FARM_MODE_STANDARD),
            new ReportStructure("Connection Quality for AVD Pool.rdl", "0008.Connection quality for AVD Host Pool", "0009.Connection Quality reports", FARM_MODE_STANDARD),

            new ReportStructure("Latency for all users.rdl", "0001.Latency for all users", "0010.Latency reports", FARM_MODE_STANDARD),
            new ReportStructure("Latency for user.rdl", "0002.Latency for user", "0010.Latency reports", FARM_MODE_STANDARD),

            new ReportStructure("Latency for RD session hosts.rdl", "0003.Latency for RD Session Host", "0010.Latency reports", FARM_MODE_STANDARD),
            new ReportStructure("Latency for VDI provider.rdl", "0004.Latency for VDI Provider", "0010.Latency reports", FARM_MODE_STANDARD),
            new ReportStructure("Latency for AVD provider.rdl", "0005.Latency for AVD Provider", "0010.Latency reports", FARM_MODE_STANDARD),
            new ReportStructure("Latency for RDSH Pool.rdl", "0006.Latency for RD Session Host Pool", "0010.Latency reports", FARM_MODE_STANDARD),
            new ReportStructure("Latency for VDI Pool.rdl", "0007.Latency for VDI Host Pool", "0010.Latency reports", FARM_MODE_STANDARD),
            new ReportStructure("Latency for AVD Pool.rdl", "0008.Latency for AVD Host Pool", "0010.Latency reports", FARM_MODE_STANDARD),

            new ReportStructure("Transport Protocol for all users.rdl", "0001.Transport protocol for all users", "0011.Transport protocol reports", FARM_MODE_STANDARD),
            new ReportStructure("Transport Protocol for user.rdl", "0002.Transport protocol for user", "0011.Transport protocol reports", FARM_MODE_STANDARD),
            new ReportStructure("Transport Protocol for RD session hosts.rdl", "0003.Transport protocol for RD Session Host", "0011.Transport protocol reports", FARM_MODE_STANDARD),
            new ReportStructure("Transport Protocol for VDI provider.rdl", "0004.Transport protocol for VDI Provider", "0011.Transport protocol reports", FARM_MODE_STANDARD),
            new ReportStructure("Transport Protocol for AVD provider.rdl", "0005.Transport protocol for AVD Provider", "0011.Transport protocol reports", FARM_MODE_STANDARD),
            new ReportStructure("Transport Protocol for RDSH Pool.rdl", "0006.Transport protocol for RD Session Host Pool", "0011.Transport protocol reports", FARM_MODE_STANDARD),
            new ReportStructure("Transport Protocol for VDI Pool.rdl", "0007.Transport protocol for VDI Host Pool", "0011.Transport protocol reports", FARM_MODE_STANDARD),
            new ReportStructure("Transport Protocol for AVD Pool.rdl", "0008.Transport protocol for AVD Host Pool", "0011.Transport protocol reports", FARM_MODE_STANDARD),

            new ReportStructure("Bandwidth Availability for all users.rdl", "0001.Bandwidth availability for all users", "0012.Bandwidth availability reports", FARM_MODE_STANDARD),
            new ReportStructure("Bandwidth Availability for user.rdl", "0002.Bandwidth availability for user", "0012.Bandwidth availability reports", FARM_MODE_STANDARD),

            new ReportStructure("Bandwidth Availability for RD session hosts.rdl", "0003.Bandwidth availability for RD Session Host", "0012.Bandwidth availability reports", FARM_MODE_STANDARD),
            new ReportStructure("Bandwidth Availability for VDI provider.rdl", "0004.Bandwidth availability for VDI Provider", "0012.Bandwidth availability reports", FARM_MODE_STANDARD),
            new ReportStructure("Bandwidth Availability for AVD provider.rdl", "0005.Bandwidth availability for AVD Provider", "0012.Bandwidth availability reports", FARM_MODE_STANDARD),
            new ReportStructure("Bandwidth Availability for RDSH Pool.rdl", "0006.Bandwidth availability for RD Session Host Pool", "0012.Bandwidth availability reports", FARM_MODE_STANDARD),
            new ReportStructure("Bandwidth Availability for VDI Pool.rdl", "0007.Bandwidth availability for VDI Host Pool", "0012.Bandwidth availability reports", FARM_MODE_STANDARD),
            new ReportStructure("Bandwidth Availability for AVD Pool.rdl", "0008.Bandwidth availability for AVD Host Pool", "0012.Bandwidth availability reports", FARM_MODE_STANDARD),

            new ReportStructure("Sessions Disconnects for all users.rdl", "0001.Sessions disconnect for all users", "0013.Sessions disconnect reports", FARM_MODE_STANDARD),
            new ReportStructure("Sessions Disconnects for user.rdl", "0002.Sessions disconnect for user", "0013.Sessions disconnect reports", FARM_MODE_STANDARD),

            new ReportStructure("Sessions Disconnects for RD session hosts.rdl", "0003.Sessions disconnect for RD Session Host", "0013.Sessions disconnect reports", FARM_MODE_STANDARD),
            new ReportStructure("Sessions Disconnects for VDI provider.rdl", "0004.Sessions disconnect for VDI Provider", "0013.Sessions disconnect reports", FARM_MODE_STANDARD),
            new ReportStructure("Sessions Disconnects for RDSH Pool.rdl", "0005.Sessions disconnect for RD Session Host Pool", "0013.Sessions disconnect reports", FARM_MODE_STANDARD),
            new ReportStructure("Sessions Disconnects for VDI Pool.rdl", "0006.Sessions disconnect for VDI Host Pool", "0013.Sessions disconnect reports", FARM_MODE_STANDARD),

            new ReportStructure("Gateways health.rdl", "0001.Secure Gateways health", "0001.Servers reports", FARM_MODE_BROKER),
            new ReportStructure("Publishing agents health.rdl", "0002.Connection Broker health", "0001.Servers reports", FARM_MODE_BROKER),
            new ReportStructure("Gateways Tunnelled Sessions.rdl", "0003.Secure Gateways tunnelled sessions", "0001.Servers reports", FARM_MODE_BROKER)
        };
    }
}
