namespace RASAdminEngine.Core.CppConstants
{
    /// <summary>
    /// FSLogix and User Profile Disk settings: node and attribute names, defaults and allowed
    /// values. Also holds FSLogix registry paths, AD group names and agent start-reply node names.
    /// </summary>
    public static class UserProfileConsts
    {
        public const string USERPROFILECONSTS_H = @"";

        /// <summary>
        /// Install type ranges from 0 to 3; the default is manual (0).
        /// </summary>
        public const string P_E_FXFEATURE_INSTALLTYPE = "InstallType";			// Int32 - install type: manually, online, network drive or upload
        public const int P_V_FXFEATURE_INSTALLTYPE_MANUALLY = 0;
        public const int P_V_FXFEATURE_INSTALLTYPE_ONLINE = 1;
        public const int P_V_FXFEATURE_INSTALLTYPE_NETWORKDRIVE = 2;
        public const int P_V_FXFEATURE_INSTALLTYPE_UPLOADINSTALL = 3;
        public const int P_D_FXFEATURE_INSTALLTYPE = P_V_FXFEATURE_INSTALLTYPE_MANUALLY;

        public const string P_E_FXFEATURE_ONLINEVERTYPE = "OnlineVerType";		// Int32 - online version type
        public const int P_V_FXFEATURE_ONLINEVERTYPE_SUPPVER = 0;
        public const int P_V_FXFEATURE_ONLINEVERTYPE_CUSTOM = 1;
        public const int P_D_FXFEATURE_ONLINEVERTYPE = P_V_FXFEATURE_ONLINEVERTYPE_SUPPVER;

        public const string P_E_FXFEATURE_ONLINEVERURL = "OnlineVerURL";		// String - online version url
        public const string P_D_FXFEATURE_ONLINEVERURL = "";

        public const string P_E_FXFEATURE_CUSTOMURL = "CustomURL";				// String - Custom URL
        public const string P_D_FXFEATURE_CUSTOMURL = "";

        public const string P_E_FXFEATURE_URL = "URL";							// String - URL
        public const string P_D_FXFEATURE_URL = "";

        public const string P_E_FXFEATURE_NETWORKDRIVEPATH = "NetworkDrivePath";// String - Network Drive path
        public const string P_D_FXFEATURE_NETWORKDRIVEPATH = "";

        public const string P_E_FXFEATURE_FILENAME = "FileName";				// String - File name
        public const string P_D_FXFEATURE_FILENAME = "";

        public const string P_E_FXFEATURE_FILEHASH = "FileHash";				// String - File Hash
        public const string P_D_FXFEATURE_FILEHASH = "";

        public const string SETTINGS_SECTION_FSLOGIX = "FSLogix";				//Settings section name
        public const string SETTINGS_FSLOGIX_LATESTKEY = "latest";				//Settings key to store the latest FSLogix uploaded EXE file

        public const string P_E_FXFEATURE_RELATIVEPATH = "RelativePath";		// String - Relativa path to file

        public const string P_E_USERPROFILES_TECH = "UserProfilesTech";			// Int32 Type of user profiles management tech
        public const int P_V_USERPROFILES_TECH_DONOTMANAGE = 0;					// No special software to manage user profiles
        public const int P_V_USERPROFILES_TECH_UPD = 1;							// Microsfot user profiles disks
        public const int P_V_USERPROFILES_TECH_FSLOGIX = 2;						// FSLogix user profile container
        public const int P_D_USERPROFILES_TECH = P_V_USERPROFILES_TECH_DONOTMANAGE;// Default value

        public const string P_K_FSLOGIX = "FSLogixSett";							// FSLogix settings node

        public const bool P_D_FX_PROFILE_ENABLED = true;							// Default FSLogix profile enablement
        public const bool P_D_FX_ODFC_ENABLED = false;								// Default Office containers enablement

        public const string P_K_FX_PROFILECONTAINER = "ProfileContainer";			// Profile container node
        public const string P_K_FX_ODFC = "ODFC";									// Office container node

        public const string P_E_FX_LOCTYPE = "LocationType";						//Int32 Locations type
        public const int P_V_FX_LOCTYPE_SMB = 0;									// SMB location
        public const int P_V_FX_LOCTYPE_CLOUDCACHE = 1;								// Cloud Cache
        public const int P_D_FX_LOCTYPE = P_V_FX_LOCTYPE_SMB;

        public const string P_E_FX_SMB_PROFILEDISKSLOC = "SMBProfileDisksLocations";	// String - profile disks locations
        public const string P_D_FX_SMB_PROFILEDISKSLOC = "";

        public const string P_E_FX_PROFILEDISKSFORMAT = "ProfileDisksFormat";		//Int32 Profile disks format
        public const int P_V_FX_PROFILEDISKSFORMAT_VHD = 0;
        public const int P_V_FX_PROFILEDISKSFORMAT_VHDX = 1;
        public const int P_D_FX_PROFILEDISKSFORMAT = P_V_FX_PROFILEDISKSFORMAT_VHD;

        public const string P_E_FX_DEFSIZE = "DefSize";						// Int32 - maximum size of new disk in GBs
        public const int P_D_FX_DEFSIZE = 30;

        public const string P_E_FX_ALLOCTYPE = "AllocationType";			// Int32 - allocation type
        public const int P_V_FX_ALLOCTYPE_DYNAMIC = 0;							// Dynamics
        public const int P_V_FX_ALLOCTYPE_FULL = 1;								// Full
        public const int P_D_FX_ALLOCTYPE = P_V_FX_ALLOCTYPE_DYNAMIC;

        public const string P_K_FX_FOLDERSETT = "FolderSett";								// Folder settings node

        public const string P_E_FX_CUSTOMPROFILEFOLDERS = "CustomizeProfileFolders";		// Boolean customize folders
        public const bool P_D_FX_CUSTOMPROFILEFOLDERS = false;

        /// <summary>
        /// Bitmask; combine folders with OR. For example, Desktop and Documents give 0x2 | 0x4 =
        /// 0x6, and all eight folders give 0xFF. The default 0 excludes nothing.
        /// </summary>
        public const string P_E_FX_EXLUDECOMMFOLDERS = "ExcludeCommonFolders";		// UInt32 Bitmask with predefined folders
        public const uint P_V_FX_EXLUDECOMMFOLDERS_CONTACTS = 0x1;					// "Contacts" folder
        public const uint P_V_FX_EXLUDECOMMFOLDERS_DESKTOP = 0x2;					// "Desktop" folder
        public const uint P_V_FX_EXLUDECOMMFOLDERS_DOCUMENTS = 0x4;					// "Documents" folder
        public const uint P_V_FX_EXLUDECOMMFOLDERS_DOWNLOADS = 0x8;					// "Downloads" folder
        public const uint P_V_FX_EXLUDECOMMFOLDERS_LINKS = 0x10;						// "Links" folder
        public const uint P_V_FX_EXLUDECOMMFOLDERS_MUSICPODCASTS = 0x20;				// "Music and Podcasts" folder
        public const uint P_V_FX_EXLUDECOMMFOLDERS_PICTURESVIDEOS = 0x40;			// "Pictues and Videos" folder
        public const uint P_V_FX_EXLUDECOMMFOLDERS_FOLDERSLOWINTREGPROCESSES = 0x80;// Additional Folders For Low Integrity Registry Processes
        public const uint P_D_FX_EXLUDECOMMFOLDERS = 0;

        public const string P_K_FX_EXLUDEFOLDERS = "ExcludeFolders";				// Exclude folder list node (contains folder nodes)
        /// <summary>
        /// %d is printf-style. C# formatting such as string.Format treats it as plain text, so the
        /// index must be substituted explicitly: index 3 gives "ExcludeFolder_3". The same applies
        /// to the include and exclude user node names.
        /// </summary>
        public const string P_K_FX_EXLUDEFOLDER = @"ExcludeFolder_%d";				// Exclude folder node

        public const string P_E_FX_EXLUDEFOLDERS_PATH = "ExcludeFolderPath";		// String Exclude folder path
        public const string P_E_FX_EXLUDEFOLDERS_COPY = "ExcludeFolderCopy";		// Int32 Exclude folder copy back options

        /// <summary>
        /// Copy options are bits: NONE 0, COPYBASE 1, COPYBACK 2.
        /// </summary>
        public const uint P_V_FX_EXCLUDEFOLDERS_NONE = 0;
        public const uint P_V_FX_EXCLUDEFOLDERS_COPYBASE = 1;
        public const uint P_V_FX_EXCLUDEFOLDERS_COPYBACK = 2;
        /// <summary>
        /// The default 3 is COPYBASE | COPYBACK (1 | 2), meaning both copies, not a separate
        /// option.
        /// </summary>
        public const uint P_D_FX_EXLUDEFOLDERS_COPY = 3;

        public const string P_E_FX_INCLUDEFOLDERS = "IncludeFolders";				// String include user's folders (always RDS unique)
        public const string P_D_FX_INCLUDEFOLDERS = "";

        public const string P_K_FX_USERSGROUPS = "UsersGroups";						// Users and groups settings node
        public const string P_K_FX_INCLUDEUSERS = "IncludeUsers";					// Include users node (contains users)
        public const string P_K_FX_INCLUDEUSER = "IncludeUser_%d";					// Include user node
        public const string P_K_FX_EXCLUDEUSERS = "ExcludeUsers";					// Exclude users node (contains users)
        public const string P_K_FX_EXCLUDEUSER = "ExcludeUser_%d";					// Exclude user node

        public const string P_K_FX_ADVANCEDSETT = "AdvancedSett";							// Advanced settings node

        public const bool P_D_FX_ADVSETT_ENABLED = false;									// Boolean node enablement
        public const bool P_D_FX_ADVSETT_VHDCOMPACTDISK = true;

        public const string P_E_VALUE = "Value";

        /// <summary>
        /// With these defaults a profile gets up to 12 attempts, 5 units apart, spanning about 60
        /// in the interval's unit.
        /// </summary>
        public const int P_D_FX_PROFILEMAXRETRYCOUNT = 12;
        public const int P_D_FX_PROFILERETRYINTERVAL = 5;

        public const bool P_D_FX_ACCESSNETWORKCOMPOBJ = false;								// Boolean Pass machine credentials on network access
        public const string P_D_FX_ATTACHVHDSDDL = "";
        public const bool P_D_FX_DELLOCALPROFILEVHDAPPLY = false;							// Boolean Remove local profile path on logon if VHD exists
        public const string P_D_FX_DIFFDISKPARENTFOLDERPATH = "%TEMP%";					// String Path for difference disk if used
        public const bool P_D_FX_FLIPFLOPPROFILE_DIRNAME = false;							// Boolean Use reversed variables on profile dir name
        public const bool P_D_FX_KEEPLOCALDIR = false;										// Boolean Keep local profile container folder
        public const bool P_D_FX_NOPROFILECONTAININGFOLDER = false;							// Boolean Do not use top dirctory for profile storage

        public const bool P_D_FX_OUTLOOKCACHEMODE = true;									// Boolean Enable Outlook cache mode redirect
        /// <summary>
        /// Opposite of P_D_FX_OUTLOOKCACHEMODE (true). Using the wrong constant inverts the
        /// default.
        /// </summary>
        public const bool P_D_FX_OUTLOOKCACHEMODE_OLD = false;

        public const bool P_D_FX_PREVENTLOGINFAILURE = false;								// Boolean Pevent login for all users if it fails
        public const bool P_D_FX_PREVENTLOGINTEMPPROFILE = false;							// Boolean Fail logon with temporary profile

        public const string P_D_FX_PROFILEDIRSDDL = "";

        public const int P_V_FX_PROFILETYPE_NORMAL = 0;									// Int32 Mode of operation
        public const int P_V_FX_PROFILETYPE_RWPROFILEINST = 1;
        public const int P_V_FX_PROFILETYPE_ROPROFILEINST = 2;
        public const int P_V_FX_PROFILETYPE_RWROPROFILEINST = 3;
        public const int P_D_FX_PROFILETYPE = P_V_FX_PROFILETYPE_NORMAL;

        /// <summary>
        /// With these defaults, 60 attempts at interval 10 span 600 in the interval's unit.
        /// </summary>
        public const int P_D_FX_REATTACHRETRYCOUNT = 60;									// Int32 Maximum attach attempts
        public const int P_D_FX_REATTACHRETRYINTERVAL = 10;									// Int32 Reattach retry interval

        public const bool P_D_FX_REMORPHANED_OSTFILESLOGOFF = false;					// Boolean Enable removal of orphaned OST files
        /// <summary>
        /// Opposite of P_D_FX_REMORPHANED_OSTFILESLOGOFF (false). Using the wrong constant inverts
        /// the default.
        /// </summary>
        public const bool P_D_FX_REMORPHANED_OSTFILESLOGOFF_OLD = true;

        public const int P_V_FX_ROAMSEARCH_DISABLED = 0;									// Int32 K2 use (Disabled)
        public const int P_V_FX_ROAMSEARCH_SINGLEUSER = 1;									// Int32 K2 use (Single User)
        public const int P_V_FX_ROAMSEARCH_MULTIUSER = 2;									// Int32 K2 use (Multi User)
        public const int P_D_FX_ROAMSEARCH = P_V_FX_ROAMSEARCH_DISABLED;

        public const int P_V_FX_SETTEMPLOCALPATH_NOACTION = 0;								// Int32 Redirect temp folders action
        public const int P_V_FX_SETTEMPLOCALPATH_REDIRTEMP = 1;
        public const int P_V_FX_SETTEMPLOCALPATH_REDIRINETCACHE = 2;
        public const int P_V_FX_SETTEMPLOCALPATH_REDIRALL = 3;
        /// <summary>
        /// The default is REDIRALL (3), not NOACTION, so redirection is on unless it is changed.
        /// </summary>
        public const int P_D_FX_SETTEMPLOCALPATH = P_V_FX_SETTEMPLOCALPATH_REDIRALL;

        /// <summary>
        /// %sid% and %username% are tokens kept as literal text in the pattern. With these
        /// defaults, a name is the SID, an underscore, then the user name.
        /// </summary>
        public const string P_D_FX_PATTERNUSERPROFILEMATCH = @"%sid%_%username%";			// String Match pattern user profiles
        public const string P_D_FX_PATTERNSIDCONTFOLDER = @"%sid%_%username%";				// String User folder name pattern

        public const string P_D_FX_SIDDIRSDDL = "";

        /// <summary>
        /// "*" is a wildcard: "Profile*" matches every VHD whose name starts with "Profile",
        /// including names built from the pattern on the next line.
        /// </summary>
        public const string P_D_FX_VHDNAMEMATCH_PROFILE = @"Profile*";						// String User container vhds match pattern
        public const string P_D_FX_VHDNAMEPATTERN_PROFILE = @"Profile_%username%";			// String User container vhds name pattern
        public const string P_D_FX_VHDNAMEMATCH_ODFC = @"ODFC*";							// String User Office container vhds match pattern
        public const string P_D_FX_VHDNAMEPATTERN_ODFC = @"ODFC_%username%";				// String User Office container vhds name pattern

        /// <summary>
        /// 0 means the system default; 512 and 4096 are sector sizes in bytes.
        /// </summary>
        public const int P_V_FX_VHDXSECTORSIZE_SYSDEF = 0;									// Int32 VHDX sector size
        public const int P_V_FX_VHDXSECTORSIZE_512 = 512;
        public const int P_V_FX_VHDXSECTORSIZE_4096 = 4096;
        public const int P_D_FX_VHDXSECTORSIZE = P_V_FX_VHDXSECTORSIZE_SYSDEF;

        /// <summary>
        /// 20000 ms is 20 seconds.
        /// </summary>
        public const int P_D_FX_VOLUMEWAITTIMEMS = 20000;									// Int32 Maximum time to wait the attached disk to appear

        public const int P_V_FX_IGNORENONWVD_ANYSESSION = 0;							// Int32 Work in WVD or AVD environments (ignore = non-wvd, avd anysession)
        public const int P_V_FX_IGNORENONWVD_AVDSESSIONS = 1;							// Work in AVD sessions only (ignore = non-wvd, avd anysession, avd marketplace)
        public const int P_D_FX_IGNORENONWVD = P_V_FX_IGNORENONWVD_ANYSESSION;

        public const bool P_D_FX_CLEANOUTNOTIFICATIONS = true;								// Boolean Remove Windows notifications on logoff
        public const bool P_D_FX_INSTALLAPPXPACKAGES = true;								// Boolean Register AppX packages on volume mount

        public const int P_V_FX_REBOOTONUSERLOGOFF_DISABLED = 0;							// Int32 For Outlook Sync (Disabled)
        public const int P_V_FX_REBOOTONUSERLOGOFF_ANYUSER = 1;								// Int32 For Outlook Sync (Enabled on any user)
        public const int P_V_FX_REBOOTONUSERLOGOFF_FXPROFILE = 2;							// Int32 For Outlook Sync (Enabled on FSLogix profile user)
        /// <summary>
        /// Set from the shutdown DISABLED constant declared below; C# allows that forward reference
        /// between constants. It equals the reboot DISABLED value only while both stay 0.
        /// </summary>
        public const int P_D_FX_REBOOTONUSERLOGOFF = P_V_FX_SHUTDOWNONUSERLOGOFF_DISABLED;

        public const int P_V_FX_SHUTDOWNONUSERLOGOFF_DISABLED = 0;							// Int32 For Outlook Sync (Disabled)
        public const int P_V_FX_SHUTDOWNONUSERLOGOFF_ANYUSER = 1;							// Int32 For Outlook Sync (Enabled on any user)
        public const int P_V_FX_SHUTDOWNONUSERLOGOFF_FXPROFILE = 2;							// Int32 For Outlook Sync (Enabled on FSLogix profile user)
        public const int P_D_FX_SHUTDOWNONUSERLOGOFF = P_V_FX_SHUTDOWNONUSERLOGOFF_DISABLED;

        public const int P_V_FX_REDIRECTTYPE_LEGACY = 1;									// RD PowerShell cmd redirect type Legacy
        public const int P_V_FX_REDIRECTTYPE_ADVANCED = 2;									// Redirect type Advanced
        /// <summary>
        /// No value 0 is defined. The valid values are 1 (Legacy) and 2 (Advanced), and the default
        /// is Advanced.
        /// </summary>
        public const int P_D_FX_REDIRECTTYPE = P_V_FX_REDIRECTTYPE_ADVANCED;

        public const bool P_D_FX_ROAMIDENTITY = false;										// Boolean Roam identity

        public const string P_K_FX_CLOUD = "CloudCache";									// Node for cloud type FSLogix settings
        public const string P_E_FX_CLOUD_PROFILEDISKSLOC = "CloudProfileDisksLocations";	// String Profile disks locations
        public const int P_D_FX_CLOUD_MAXCACHESIZE = 0;										// Int32 Max user profile cache size in MBs

        public const bool P_D_FX_CLOUD_CLEARCACHELOGOFF = false;							// Boolean Clear container cache on logoff
        public const int P_D_FX_CLOUD_HEALTHYPROVIDERS_REGISTER = 0;						// Int32 Registered when all providers healthy
        public const int P_D_FX_CLOUD_HEALTHYPROVIDERS_UNREGISTER = 1;						// Int32 Unregistered t. min N of providers healthy
        public const int P_D_FX_CLOUD_UNREGISTERTIMEOUT = 0;								// Int32 Min timeout in seconds unregister after all unhealthy
        public const int P_D_FX_CLOUD_CLEARCACHE_FORCEDUNREGISTER = 0;						// Int32 Min timeout in seconds to clear cache after unregistered


        public const string P_K_FX_CLOUD_GENERAL = "CloudCacheGeneral";						// Cloud Cache global settings node
        /// <summary>
        /// The cache and the write cache default to the same directory.
        /// </summary>
        public const string P_D_FX_CLOUD_CACHEDIR = @"C:\ProgramData\FSLogix\Cache";			// String Cache directories locations
        public const string P_D_FX_CLOUD_PROXYDIR = @"C:\ProgramData\FSLogix\Proxy";			// String Proxy directories locations
        public const string P_D_FX_CLOUD_WRITECACHEDIR = @"C:\ProgramData\FSLogix\Cache";	// String Write cache Directories for differencing disks

        public const bool P_D_FX_CLOUD_SILENCEACLWARN = false;								// Silence profile disk ACL warnings (target ACLs issues)

        public const bool P_D_FX_INCLUDE_OFFICEACTIVATION = true;							// Include Office Activation redirection for Office Profile Container
        public const bool P_D_FX_INCLUDE_ONEDRIVE = true;									// Include OneDrive redirection for Office Profile Container
        public const bool P_D_FX_INCLUDE_ONENOTE = false;									// Include OneNote redirection for Office Profile Container
        public const bool P_D_FX_INCLUDE_ONENOTEUWP = false;								// Include OneNote UWP redirection for Office Profile Container
        public const bool P_D_FX_INCLUDE_OUTLOOK = true;									// Include Outlook Profile redirection for Office Profile Container
        public const bool P_D_FX_INCLUDE_OUTLOOKPERSONALIZATION = true;						// Include Outlook Personalization redirection for Office Profile Container
        public const bool P_D_FX_INCLUDE_SHAREPOINT = true;									// Include Sharepoint redirection for Office Profile Container
        public const bool P_D_FX_INCLUDE_TEAMS = false;										// Include Teams redirection for Office Profile Container

        public const int P_V_FX_MIRRORLOCAL_OSTVHD_DISABLED = 0;							// Int32 Mirror OST VHD values (Disabled)
        public const int P_V_FX_MIRRORLOCAL_OSTVHD_COPY = 1;								// Copy local every sessions
        public const int P_V_FX_MIRRORLOCAL_OSTVHD_MOVE = 2;								// Move to written first time and keep updated
        public const int P_D_FX_MIRRORLOCAL_OSTVHD = P_V_FX_MIRRORLOCAL_OSTVHD_DISABLED;

        public const int P_D_FX_NUMSESSION_VHDKEEP = 2;										// Int32 Number of unique use session VHDs to keep

        /// <summary>
        /// Verbatim string; %userprofile% stays in the value exactly as written.
        /// </summary>
        public const string P_D_FX_OUTLOOKFOLDERPATH = @"%userprofile%\AppData\Local\Microsoft\Outlook";	// String The Outlook folder path for Office Profile Container if redirected

        public const bool P_D_FX_REFRESHUSERPOLICY = false;									// Boolean Refresh user group policy on logon

        public const int P_V_FX_VHDACCESSMODE_NORMALDIRECTACCESS = 0;						// Int32 VHD access mode (Normal direct disk access)
        public const int P_V_FX_VHDACCESSMODE_DIFFDISKNETWORK = 1;							// Using differencing disks stored in the network
        public const int P_V_FX_VHDACCESSMODE_DIFFDISKLOCAL = 2;							// Differencing disks in local storage
        public const int P_V_FX_VHDACCESSMODE_UNIQUEVHDPERSESSION = 3;						// Unique VHD per session

        public const int P_D_FX_VHDACCESSMODE = P_V_FX_VHDACCESSMODE_NORMALDIRECTACCESS;	// Default value

        // Logging
        public const string P_K_FX_LOG = "Logging";											// Logging settings node

        public const string P_E_FX_LOG_ENABLED = "LogEnabled";								// String FSLogix components enabled logging
        /// <summary>
        /// Stored as text in Type::Member form, not as a number. The log level default below uses
        /// the same form.
        /// </summary>
        public const string P_D_FX_LOG_ENABLED = @"FSLogixLogEnabled::FX_All";
        public const string P_E_FX_LOG_DIR = "LogDir";										// String Logs diretories
        public const string P_D_FX_LOG_DIR = @"%ProgramData%\FSLogix\Logs";
        /// <summary>
        /// Retention is in days: default 2, allowed range 1 to 180.
        /// </summary>
        public const string P_E_FX_LOG_FILESKEPT_DURINGPERIOD = "LogFileKeepingPeriod";		// Int32 Keep log files during retention period(days)
        public const int P_D_FX_LOG_FILESKEPT_DURINGPERIOD = 2;								// Default value
        public const int P_V_FX_LOG_FILESKEPT_DURINGPERIOD_MIN = 1;							// Minimum value
        public const int P_V_FX_LOG_FILESKEPT_DURINGPERIOD_MAX = 180;						// Maximum value
        public const string P_E_FX_LOG_LEVEL = "LogLevel";									// String Components logging level
        public const string P_D_FX_LOG_LEVEL = @"FSLogixLogLevel::FX_Info";
        public const string P_E_FX_LOG_ROBOCOPYLOGPATH = "RobocopyLogPath";					// String Storage path for local to Frx prof disks OST mirror
        public const string P_D_FX_LOG_ROBOCOPYLOGPATH = "";

        // Components of FSLogix
        public const uint FX_LOG_SPECIFIC_CONFIGTOOL = 0x1;									// Config Tool
        public const uint FX_LOG_SPECIFIC_IEPLUGIN = 0x2;									// IE Plugin
        public const uint FX_LOG_SPECIFIC_RULEEDITOR = 0x4;									// Rule Editor app
        public const uint FX_LOG_SPECIFIC_JAVARULEEDITOR = 0x8;								// Apex Rule Editor
        public const uint FX_LOG_SPECIFIC_FXSERVICE = 0x10;									// Service
        public const uint FX_LOG_SPECIFIC_PROFILE = 0x20;									// Profile driver
        public const uint FX_LOG_SPECIFIC_FRXLAUNCHER = 0x40;								// Frx Launcher
        public const uint FX_LOG_SPECIFIC_ODFC = 0x80;										// Office Container driver
        public const uint FX_LOG_SPECIFIC_RULECOMPILATION = 0x100;							// Rule Compilation
        public const uint FX_LOG_SPECIFIC_FONT = 0x200;										// Rule set Fonts
        public const uint FX_LOG_SPECIFIC_NETWORK = 0x400;									// Network operations
        public const uint FX_LOG_SPECIFIC_PRINTER = 0x800;									// Printers
        public const uint FX_LOG_SPECIFIC_ADSCOMPUTERGROUP = 0x1000;						// AD Computer Groups
        public const uint FX_LOG_SPECIFIC_DRIVERINTERFACE = 0x2000;							// Driver interface
        public const uint FX_LOG_SPECIFIC_SEARCH = 0x4000;									// Search service
        public const uint FX_LOG_SPECIFIC_SEARCHPLUGIN = 0x8000;							// Search Service Plugin
        public const uint FX_LOG_SPECIFIC_PROCESSSTART = 0x10000;							// Process start

        public const string P_E_FX_LOG_SPECIFICCOMP = "LogSpecificComponents";				// Int32 Enabled specific components of FSLogix
        public const int P_V_FX_LOG_SPECIFICCOMP_DISABLED = 0;								// Logging Disabled
        /// <summary>
        /// Built with + rather than |. That equals OR only because the three bits differ: 0x1 +
        /// 0x20 + 0x4000 = 0x4021, which is also the default.
        /// </summary>
        public const uint P_V_FX_LOG_SPECIFICCOMP_SPEC = FX_LOG_SPECIFIC_CONFIGTOOL			// Specific components
                                                                 + FX_LOG_SPECIFIC_PROFILE
                                                                 + FX_LOG_SPECIFIC_SEARCH;
        /// <summary>
        /// 0x1FFFF sets exactly the seventeen component bits above. A new component at 0x20000
        /// would fall outside this mask.
        /// </summary>
        public const uint P_V_FX_LOG_SPECIFICCOMP_ALL = 0x1FFFF;
        public const uint P_D_FX_LOG_SPECIFICCOMP = P_V_FX_LOG_SPECIFICCOMP_SPEC;

        // Application Services
        public const string P_K_FX_APPSERVICES = "AppServices";						// Application Services node

        public const bool P_D_FX_APPSERVICE_CLEANUPINVALIDSESSIONS = false;			// Boolean Cleanup invalid Application Services sessions
        public const bool P_D_FX_APPSERVICE_ROAMRECYCLEBIN = true;					// Boolean Roam and persist previously deleted items
        public const bool P_D_FX_APPSERVICE_VHDCOMPACTDISK = true;					// Boolean Compact session disks

        /// <summary>
        /// Three-state value: 0 leaves the setting unchanged, 1 enables it and 2 disables it, so 0
        /// does not mean disabled. The default is 0.
        /// </summary>
        public const int P_V_UPD_DONTCHANGE = 0;
        public const int P_V_UPD_ENABLED = 1;
        public const int P_V_UPD_DISABLED = 2;
        public const string P_E_UPD_ENABLED = "UserProfileDisksEnabled";			// Int32 - enablement User Profile disks Defaults for user | Disabled | Enabled
        public const int P_D_UPD_ENABLED = P_V_UPD_DONTCHANGE;

        public const string P_E_UPD_DISK_MAXSIZE = "UserProfileDiskMaxSize";		// Int32 - maximum size of new disk in GBs
        /// <summary>
        /// Default maximum size is 20 GB.
        /// </summary>
        public const int P_D_UPD_DISK_MAXSIZE = 20;

        public const string P_E_UPD_LOCATION = "UserProfileDiskLocation";			// String - User profile disk location
        public const string P_D_UPD_LOCATION = "";

        public const string P_E_UPD_POLICY_XML = "UserProfileDiskPolicyXml";		// String - User profile disks UVHD Policy XML
        public const string P_D_UPD_POLICY_XML = @"<UvhdRoamingPolicy><RoamingMode>0</RoamingMode></UvhdRoamingPolicy>";

        public const string P_E_USEDEFAULTUPDSETTINGS = "UseDefUPDSett";			// Bool - Use default User Profile Disks settings
        public const bool P_D_USEDEFAULTUPDSETTINGS = true;


        // Producted registry paths

        public const string FSLOGIX_PROFILE_REGPATH = @"SOFTWARE\FSLogix\Profiles";						// FSLogix Profiles
        public const string FSLOGIX_ODFC_REGPATH = @"SOFTWARE\Policies\FSLogix\ODFC";					// FSLogix Office Container
        public const string FSLOGIX_LOGGING_REGPATH = @"SOFTWARE\FSLogix\Logging";						// FSLogix Logging
        /// <summary>
        /// frxccd and frxccds differ by one letter and name two separate service keys.
        /// </summary>
        public const string FSLOGIX_GLOBAL_CLOUDCACHE_DIR_REGPATH = @"SYSTEM\CurrentControlSet\Services\frxccd\Parameters";
                                                                                                        // FSLogix Global Cloud Cache Data settings
        public const string FSLOGIX_GLOBAL_CLOUDCACHE_REGPATH = @"SYSTEM\CurrentControlSet\Services\frxccds\Parameters";	
                                                                                                        // FSLogix Global Cloud Cache settings
        public const string FSLOGIX_APPSERVICES_REGPATH = @"SOFTWARE\FSLogix\Apps";

        // AD Groups
        public const string FSLOGIX_PROFILE_INCLUDE_GROUPNAME = "FSLogix Profile Include List";
        public const string FSLOGIX_PROFILE_EXCLUDE_GROUPNAME = "FSLogix Profile Exclude List";
        public const string FSLOGIX_ODFC_INCLUDE_GROUPNAME = "FSLogix ODFC Include List";
        public const string FSLOGIX_ODFC_EXCLUDE_GROUPNAME = "FSLogix ODFC Exclude List";

        // Result
        public const string P_E_RESULT = "Result";

        // AGENT_STARTREPLY - Node for Agent Startup Reply
        // UserProfilesTech - User profile technology node
        public const string AGENT_STARTREPLY_USERPROFILETECH = "UserProfilesTech";
        // FXProfileContainer - FSLogix profile container reply node
        public const string AGENT_STARTREPLY_FXPROFILECONTAINER = "FXProfileContainer";
        // FXFeatures - FSLogix apps services reply node
        public const string AGENT_STARTREPLY_FXFEATURES = "FXFeatures";
    }
}
