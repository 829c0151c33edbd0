/*
 * Defines string constants naming groups and display names for REST API controllers and operations
 * at three levels: controller display names, controller group paths and operation groups inside a
 * controller. ControllerGroupNames values are slash-separated paths whose top levels carry digit
 * prefixes such as 0-, 1- and 2-, so under ordinal comparison they order numerically and ahead of
 * letter-initial names. Entries that begin with a slash are path tails: RDS plus DEFAULTSETTINGS
 * gives 0-Infrastructure/RD Session Hosts/1-Default settings, the same text as
 * RDS_DEFAULTSETTINGS. RASGroupControllerAttribute joins its two arguments with a double slash, so
 * group 0-Infrastructure/Sites with sub-group Access Address yields 0-Infrastructure/Sites//Access
 * Address.
 */
namespace WebAdminService.API.REST.Core.Attributes;

/// <summary>
/// Human-readable names for controllers; several values repeat under different constants, so a
/// value alone does not identify which constant produced it.
/// </summary>
public static class ControllerDisplayNames
{
    /// <summary>
    /// The only display name here with a digit prefix; under ordinal ordering the leading 0- comes
    /// before every other value in this class, since each of the others starts with a letter.
    /// </summary>
    public const string BASIC_OPERATIONS = "0-Basic Operations";
    public const string FSLOGIX_PROFILE = "Profile Container";
    public const string FSLOGIX_OFFICE = "Office Container";
    public const string FSLOGIX_GENERAL = "General Settings";
    public const string OPTIMIZATION = "Optimization";
    public const string APPPACKAGEASSIGNED = "AppPackageAssigned";
    public const string AUTOUPGRADE = "Auto-upgrade";
    public const string RULE = "Rule";

    /// <summary>
    /// The CRITERIA_ entries below name the kinds of criteria; CRITERIA itself shares its text with
    /// the /Criteria group tail once the leading slash is dropped.
    /// </summary>
    public const string CRITERIA = "Criteria";
    public const string CRITERIA_DEVICE = "Device";
    public const string CRITERIA_GATEWAYIP = "Gateway IP";
    public const string CRITERIA_HARDWAREID = "Hardware ID";
    public const string CRITERIA_IP = "IP";
    public const string CRITERIA_OS = "Operating System";
    public const string CRITERIA_SECURITYPRINCIPAL = "Security Principal";
    public const string CRITERIA_THEME = "Theme";

    public const string LOGONHOURS_DAYPLAN = "DayPlan";

    public const string MESSAGES = "Messages";
    public const string RDSESSION = "RD Sessions";

    public const string EXCLUDEADGROUP = "Exclude AD Group";

    public const string SITE_ACCESSADDRESS = "Access Address";

    /// <summary>
    /// Same words as the 1-Default settings group segment but without the digit prefix, so the two
    /// strings do not compare equal.
    /// </summary>
    public const string DEFAULT_SETTINGS = "Default settings";
    /// <summary>
    /// Its value marks the filters entry as deprecated within the displayed text itself.
    /// </summary>
    public const string FITLER = "Filters - Deprecated";
    public const string COMMANDS = "Commands";
    public const string PROCESS = "Processes";
    public const string SESSION = "Sessions";
    public const string STATUS = "Status";

    public const string ASSIGNMENT = "Assignment";

    public const string AGENT = "Agents";

    public const string APPPACKAGE = "Application Packages";
    /// <summary>
    /// Same text as ASSIGNMENT; the two constants differ only by name.
    /// </summary>
    public const string AVD_ASSIGNMENT = "Assignment";

    public const string CONNECTIONBROKER_AUTOPROMOTION = "Auto Promotion";
    public const string CONNECTIONBROKER_API = "API";

    public const string HALB_DEVICE = "Devices";
    public const string LETSENCRYPT = "Let's Encrypt";
    public const string SAMLIDP = "SAML IDPs";

    /// <summary>
    /// TEMPLATEVERSION carries Template Version, while TEMPLATE_VERSION and VERSION below both hold
    /// the bare word Version.
    /// </summary>
    public const string TEMPLATEVERSION = "Template Version";

    public const string PUB_FILEEXTENSION = "File Extensions";
    public const string PUB_FOLDER = "Folders";
    public const string PUB_PREFERREDROUTE = "Preferred Routes";
    public const string PUB_RDS = "RDS";
    public const string PUB_VDI = "VDI";
    public const string PUB_AVD = "AVD";
    public const string PUB_LOCAL = "Local";
    public const string PUB_EFFECTIVEACCESS = "Effective Access";

    public const string VDIHOSTPOOL_MEMBER = "Members";
    public const string VM = "VMs";

    public const string SCHEDULE = "Schedule";

    public const string TEMPLATE_LICENSEKEYS = "License Keys";
    /// <summary>
    /// Identical to VERSION in the AVD block, so a lookup by value cannot tell these two apart.
    /// </summary>
    public const string TEMPLATE_VERSION = "Version";

    //Administrator
    public const string ADMINISTRATOR = "Administrators";
    public const string ADMINSESSIONS = "Administrator Sessions";

    public const string CLIENT = "Clients";

    public const string FARM = "Farm";

    public const string INVITATIONEMAIL = "Invitation Emails";
    public const string LICENSING = "Licensing";

    public const string MAILBOX = "Mailbox";

    public const string PERFMONITOR = "Performance Monitor";
    public const string REPORTING = "Reporting";

    /// <summary>
    /// Written as one word with no space, like AppPackageAssigned and PredefinedImages, unlike
    /// spaced names such as Performance Monitor.
    /// </summary>
    public const string COSTINSIGHTS = "CostInsights";
    public const string SETTINGS = "Settings";

    public const string WEBSERVICE = "Web Service";

    //Site Settings
    public const string AD_INTEGRATION = "AD Integration";

    public const string ADDRESSES = "Addresses";
    public const string ALLOWEDDEVICES = "Allowed Devices";
    public const string AUTHENTICATION = "Authentications";
    public const string CONNECTION = "Connections";
    public const string CPUOPTIMIZATION = "CPU Optimization";
    public const string LOADBALANCER = "Load Balancing";
    public const string LOGONHOURS = "Logon Hours";

    public const string NOTIF_HANDLER = "Handlers";
    public const string NOTIF_SCRIPT = "Scripts";
    public const string PRINTING = "Printing";

    /// <summary>
    /// Combines the PRINTING and SCANNING words with a slash; if this text is ever joined into a
    /// ControllerGroupNames-style path, that slash would read as a segment separator.
    /// </summary>
    public const string PRINTINGSCANNING = "Printing/Scanning";
    public const string PROXY = "Proxy";
    public const string SCANNING = "Scanning";
    public const string SYSTEM = "System";
    public const string URLREDIRECTION = "URL Redirection";

    public const string TENANTBROKERSETTINGS = "Tenant Broker Settings";

    public const string TENANTBROKER = "Tenant Broker";
    public const string TENANT = "Tenant";

    /// <summary>
    /// Shares its text with the last segment of ControllerGroupNames.WINDEVICEGROUP_SITESETTINGS.
    /// </summary>
    public const string WINDEVICEGROUP = "Windows Device Groups";
    public const string WINDEVICEGROUP_INBOUNDPORT = "Inbound Ports";

    //Help and Support
    public const string DEVICEINFO = "Device Information";

    public const string HELPDESKEMAIL = "Helpdesk Email";
    public const string SUPPORT = "Support";
    public const string OVERWRITESUPPORTACTIONS = "Overwrite Support Actions";

    //AVD
    public const string WORKSPACE = "Workspace";

    /// <summary>
    /// The AVD entries from here down mostly match the last segment of an AVD group path, e.g.
    /// RESOURCEGROUP and AVD_RESOURCEGROUP both end in Resource Group, LOCATION and AVD_LOCATION
    /// both end in Location.
    /// </summary>
    public const string RESOURCEGROUP = "Resource Group";
    public const string LOCATION = "Location";
    public const string HOST = "Host";
    public const string VMSIZE = "VM Size";
    public const string CUSTOMHOST = "Custom Host";
    public const string VIRTUALNETWORK = "Virtual Network";
    public const string PREDEFINEDIMAGES = "PredefinedImages";
    public const string PUBLISHER = "Publisher";
    public const string OFFER = "Offer";
    public const string SKU = "SKU";
    public const string VERSION = "Version";
    public const string GALLERY = "Gallery";
    public const string GALLERYIMAGE = "Gallery Image";
    /// <summary>
    /// Holds the plain word Subnets, with no provider in the text.
    /// </summary>
    public const string AWS_SUBNETS = "Subnets";
}


/// <summary>
/// Slash-separated group paths; absolute entries begin with a top-level segment such as
/// 0-Infrastructure or 2-Site settings, and the four entries starting with a slash are tails meant
/// to follow another path.
/// </summary>
public static class ControllerGroupNames
{
    /// <summary>
    /// Appending this to RDS, VDI or AVD rebuilds RDS_DEFAULTSETTINGS, VDI_DEFAULTSETTINGS or
    /// AVD_DEFAULTSETTINGS exactly.
    /// </summary>
    public const string DEFAULTSETTINGS = "/1-Default settings";
    /// <summary>
    /// RDS_HOST followed by this tail gives 0-Infrastructure/RD Session Hosts/2-Host/FSLogix, equal
    /// to RDS_HOST_FSLOGIX.
    /// </summary>
    public const string FSLOGIX = "/FSLogix";

    /// <summary>
    /// Tail for criteria paths: POLICY_ASSIGNMENT followed by this gives
    /// 4-Policies/Assignments/Criteria, equal to POLICY_ASSIGNMENT_CRITERIA.
    /// </summary>
    public const string CRITERIA = "/Criteria";
    /// <summary>
    /// Top-level segment; every infrastructure path below starts with this exact text followed by a
    /// slash.
    /// </summary>
    public const string INFRASTRUCTURE = "0-Infrastructure";
    public const string SITE = "0-Infrastructure/Sites";

    public const string RDS = "0-Infrastructure/RD Session Hosts";
    public const string RDS_DEFAULTSETTINGS = "0-Infrastructure/RD Session Hosts/1-Default settings";
    public const string RDS_DEFAULTSETTINGS_FSLOGIX = "0-Infrastructure/RD Session Hosts/1-Default settings/FSLogix";
    /// <summary>
    /// RD Session Host children carry 2- and 3- prefixes after 1-Default settings, so ordinally
    /// they run default settings, host, host pool, then Template; the VDI and AVD Host entries have
    /// no such prefix.
    /// </summary>
    public const string RDS_HOST = "0-Infrastructure/RD Session Hosts/2-Host";
    public const string RDS_HOST_FSLOGIX = "0-Infrastructure/RD Session Hosts/2-Host/FSLogix";
    public const string RDS_HOSTPOOL = "0-Infrastructure/RD Session Hosts/3-Host Pool";
    public const string RDS_HOSTPOOL_FSLOGIX = "0-Infrastructure/RD Session Hosts/3-Host Pool/FSLogix";
    public const string RDS_TEMPLATE = "0-Infrastructure/RD Session Hosts/Template";
    public const string RDS_TEMPLATE_VERSION = "0-Infrastructure/RD Session Hosts/Template/Version";

    /// <summary>
    /// Tail form of Schedule, matching ControllerDisplayNames.SCHEDULE once the leading slash is
    /// dropped.
    /// </summary>
    public const string SCHEDULE = "/Schedule";

    public const string VDI = "0-Infrastructure/VDI";
    public const string VDI_DEFAULTSETTINGS = "0-Infrastructure/VDI/1-Default settings";
    public const string VDI_DEFAULTSETTINGS_FSLOGIX = "0-Infrastructure/VDI/1-Default settings/FSLogix";
    public const string VDI_HOST = "0-Infrastructure/VDI/Host";
    public const string VDI_HOST_FSLOGIX = "0-Infrastructure/VDI/Host/FSLogix";
    public const string VDI_HOST_POOL = "0-Infrastructure/VDI/Host Pool";
    public const string VDI_HOST_POOL_FSLOGIX = "0-Infrastructure/VDI/Host Pool/FSLogix";
    public const string VDI_TEMPLATE = "0-Infrastructure/VDI/Template";
    public const string VDI_TEMPLATE_VERSION = "0-Infrastructure/VDI/Template/Version";
    /// <summary>
    /// VDI has a Template/FSLogix path, while the RDS and AVD templates here have only a Version
    /// child.
    /// </summary>
    public const string VDI_TEMPLATE_FSLOGIX = "0-Infrastructure/VDI/Template/FSLogix";

    public const string PROVIDERS = "0-Infrastructure/Providers";
    public const string GATEWAY = "0-Infrastructure/Secure Gateways";
    public const string TUNNELING_POLICY = "0-Infrastructure/Tunneling Policies";
    public const string CONNECTIONBROKER = "0-Infrastructure/Connection Brokers";
    public const string ENROLLMENTSERVER = "0-Infrastructure/Enrollment Servers";
    public const string HALB = "0-Infrastructure/HALBs";
    public const string THEME = "0-Infrastructure/Themes";
    public const string CERTIFICATE = "0-Infrastructure/Certificates";

    public const string AVD = "0-Infrastructure/AVD";
    public const string AVD_HOST = "0-Infrastructure/AVD/Host";
    public const string AVD_HOSTPOOL = "0-Infrastructure/AVD/Host Pool";
    public const string AVD_DEFAULTSETTINGS = "0-Infrastructure/AVD/1-Default settings";
    /// <summary>
    /// Single and multi session default settings each have their own FSLogix subpath under
    /// 1-Default settings.
    /// </summary>
    public const string AVD_DEFAULTSETTINGS_SINGLESESSION = "0-Infrastructure/AVD/1-Default settings/Single Session";
    public const string AVD_DEFAULTSETTINGS_MULTISESSION = "0-Infrastructure/AVD/1-Default settings/Multi Session";
    public const string AVD_DEFAULTSETTINGS_SINGLESESSION_FSLOGIX = "0-Infrastructure/AVD/1-Default settings/Single Session/FSLogix";
    public const string AVD_DEFAULTSETTINGS_MULTISESSION_FSLOGIX = "0-Infrastructure/AVD/1-Default settings/Multi Session/FSLogix";
    public const string AVD_HOSTPOOL_FSLOGIX = "0-Infrastructure/AVD/Host Pool/FSLogix";
    public const string AVD_WORKSPACE = "0-Infrastructure/AVD/Workspace";
    public const string AVD_RESOURCEGROUP = "0-Infrastructure/AVD/Resource Group";
    public const string AVD_LOCATION = "0-Infrastructure/AVD/Location";
    public const string AVD_TEMPLATE = "0-Infrastructure/AVD/Template";
    public const string AVD_TEMPLATE_VERSION = "0-Infrastructure/AVD/Template/Version";
    public const string AVD_SETTINGS = "0-Infrastructure/AVD/Settings";

    public const string AWS = "0-Infrastructure/AWS";

    /// <summary>
    /// The numbered top-level sections run from 0- through 8-, one entry family per digit; 7- holds
    /// only OVERWRITESUPPORTACTIONS.
    /// </summary>
    public const string FARMSETTINGS = "1-Farm settings";

    public const string SITESETTINGS = "2-Site settings";
    public const string CONNECTIONAUTH_SITESETTINGS = "2-Site settings/Connection and Authentication";
    public const string FSLOGIX_SITESETTINGS = "2-Site settings/FSLogix";
    public const string MFA_SITESETTINGS = "2-Site settings/Multi-factor Authentication";
    /// <summary>
    /// Its value ends in Criteria, and MFA_SITESETTINGS followed by the /Criteria tail reproduces
    /// it exactly.
    /// </summary>
    public const string MFA_CRTIERIA_SITESETTINGS = "2-Site settings/Multi-factor Authentication/Criteria";
    /// <summary>
    /// Default settings under MFA reuse the 1- prefix, and MFA_DEFAULT_CRITERIA_SITESETTINGS is
    /// this path plus the /Criteria tail.
    /// </summary>
    public const string MFA_DEFAULT_SITESETTINGS = "2-Site settings/Multi-factor Authentication/1-Default settings";
    public const string MFA_DEFAULT_CRITERIA_SITESETTINGS = "2-Site settings/Multi-factor Authentication/1-Default settings/Criteria";
    public const string MFA_VENDOR_SITESETTINGS = "2-Site settings/Multi-factor Authentication/Vendors";
    public const string LOGONHOURS_SITESETTINGS = "2-Site settings/Logon Hours";
    public const string LOGONHOURS_CRTIERIA_SITESETTINGS = "2-Site settings/Logon Hours/Criteria";
    public const string NOTIFICATION_SITESETTINGS = "2-Site settings/Notifications";
    public const string WINDEVICEGROUP_SITESETTINGS = "2-Site settings/Windows Device Groups";
    

    public const string PUBLISHING = "3-Publishing";
    public const string PUBLISHING_APP = "3-Publishing/Applications";
    public const string PUBLISHING_DESKTOP = "3-Publishing/Desktops";

    /// <summary>
    /// Filters sit under 3-Publishing; compare ControllerDisplayNames.FITLER, whose text marks
    /// filters as deprecated.
    /// </summary>
    public const string PUBLISHING_FILTER = "3-Publishing/Filters";
    public const string PUBLISHING_FILTER_CRITERIA = "3-Publishing/Filters/Criteria";

    public const string POLICY = "4-Policies";
    public const string POLICY_ASSIGNMENT = "4-Policies/Assignments";
    public const string POLICY_ASSIGNMENT_CRITERIA = "4-Policies/Assignments/Criteria";

    public const string SESSION = "5-Session";
    public const string HELPSUPPORT = "6-Help and Support";

    public const string OVERWRITESUPPORTACTIONS = "7-Overwrite Support Actions";

    /// <summary>
    /// The one entry here with neither a digit prefix nor a leading slash, so it is not a tail and
    /// falls outside the numbered top-level order.
    /// </summary>
    public const string CHECKFORUPDATE = "CheckForUpdate";

    public const string PERFMONITOR = "8-Performance Monitor";
}


/// <summary>
/// Flat names for operation subgroups within a controller; none contains a slash, and some repeat
/// display-name text, e.g. CERTIFICATE_LE and ControllerDisplayNames.LETSENCRYPT both hold Let's
/// Encrypt.
/// </summary>
public static class OperationGroupNames
{
    public const string FSLOGIX_CCDLOCATION = "CCD Locations";
    public const string FSLOGIX_FOLDER_INCL = "Folder Inclusions";
    public const string FSLOGIX_FOLDER_EXCL = "Folder Exclusions";
    public const string FSLOGIX_USER_INCL = "User Inclusions";
    public const string FSLOGIX_USER_EXCL = "User Exclusions";
    public const string FSLOGIX_VHDLOCATION = "VHD Locations";

    public const string OPTIMIZATION_REGISTRY = "Registries";
    public const string OPTIMIZATION_WCC = "Windows Component Customs";
    public const string OPTIMIZATION_WSC = "Windows Service Customs";
    public const string OPTIMIZATION_WST = "Windows Scheduled Tasks";
    public const string OPTIMIZATION_PREDEFINED = "Predefined";
    
    public const string AGENT_LOG = "Logs";
    public const string AGENT_DIAGNOSTIC = "Diagnostics";

    public const string APPPACKAGE_MSIXImage = "MSIX Image";

    public const string CERTIFICATE_LE = "Let's Encrypt";

    /// <summary>
    /// Same text as ControllerDisplayNames.VDIHOSTPOOL_MEMBER.
    /// </summary>
    public const string RDS_HOSTPOOL_MEMBER = "Members";

    public const string THEME_FOOTERURL = "Footer URLs";
    public const string THEME_CUSTOMIMAGE = "Custom Images";
    public const string THEME_GROUPFILTER = "Group Filters";
    public const string THEME_IMAGE = "Images";

    /// <summary>
    /// Provider names; PROVIDER_AVD repeats ControllerDisplayNames.PUB_AVD, and PROVIDER_AWSEC2 and
    /// PROVIDER_ADMINCREDENTIALS are written without spaces.
    /// </summary>
    public const string PROVIDER_AVD = "AVD";
    public const string PROVIDER_AWSEC2 = "AWSEC2";
    public const string PROVIDER_AZURE = "Azure";
    public const string PROVIDER_CUSTOM = "Custom";
    public const string PROVIDER_HYPERV = "Hyper-V";
    public const string PROVIDER_HYPERV_FAILOVER = "Hyper-V Failover Cluster";
    public const string PROVIDER_NUTANIX = "Nutanix";
    public const string PROVIDER_NUTANIXPC = "Nutanix Prism Central";
    /// <summary>
    /// Two Remote PC Static constants exist: this one with the full text and
    /// PROVIDER_REMOTE_PC_STATIC_REMOTE_PC holding just Remote PC.
    /// </summary>
    public const string PROVIDER_REMOTE_PC_DYNAMIC = "Remote PC Dynamic";
    public const string PROVIDER_REMOTE_PC_STATIC = "Remote PC Static";
    public const string PROVIDER_REMOTE_PC_STATIC_REMOTE_PC = "Remote PC";
    public const string PROVIDER_SCALE = "Scale";
    public const string PROVIDER_VMWAREESX = "VMware ESX";
    public const string PROVIDER_VCENTER = "VCenter";
    public const string PROVIDER_ADMINCREDENTIALS = "AdminCredentials";

    /// <summary>
    /// Same text as ControllerDisplayNames.MESSAGES.
    /// </summary>
    public const string SCHEDULE_MESSAGES = "Messages";
    public const string SCHEDULE_TARGET = "Target";

    public const string ADMIN_CUSTOMPERM = "Custom Permissions";
    public const string ADMIN_POWERPERM = "Power Permissions";

    public const string TAGS = "Tags";

    /// <summary>
    /// MFA vendor names; TOTP and EmailOTP are written as single tokens.
    /// </summary>
    public const string MFA_DEEPNET = "Deepnet";
    public const string MFA_RADIUS = "Radius";
    public const string MFA_SAFENET = "Safenet";
    public const string MFA_TOTP = "TOTP";
    public const string MFA_EMAILOTP = "EmailOTP";

    public const string PRINTING_AUTOINSTALLFONT = "Auto Install Fonts";

    public const string URLREDIRECTION_ENTRY = "Entries";

    public const string PUB_ICON = "Icons";
    public const string PUB_RDS_APP_SERVERATTR = "Server Attributes";

    public const string POLICIES_SEC_CONN = "Secondary Connections"; 
    public const string SUPPORT_SYSTEMREPORT = "System Reports";
}
