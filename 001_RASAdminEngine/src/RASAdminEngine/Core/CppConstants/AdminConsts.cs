/*
 * Holds compile-time constants for admin accounts, admin invitations and a list of section names,
 * all in one static class with no state and no methods. Most entries come in sets that share a
 * suffix: a string constant that gives the text of a name, and beside it a constant of the
 * matching type that holds a value or a limit for that name. Every member is const, so C# copies
 * each value into the code that uses it at build time. Changing one therefore means rebuilding
 * every assembly that reads it. Changing a string's text changes the name itself, not only the
 * identifier.
 */
namespace RASAdminEngine.Core.CppConstants
{
	using System.Net.Sockets;
	using System.Management.Automation;
	/// <summary>
	/// Summary description for AdminConsts.
	/// </summary>
	public static class AdminConsts {

		// -------------------------------------------------------------------------------
		// Configuration variables

		// Variables
		public const string P_D_VAR_RASADMINNAME = "%RASADMIN%";

		// -------------------------------------------------------------------------------
		public const string P_K_ADMIN = "Admin";

		/// <summary>
		/// A negative ID, -1, cannot be confused with any zero or positive ID. The same -1 appears
		/// again as P_D_UIMANAGESECT_SITEID.
		/// </summary>
		public const int    P_D_ADMIN_ID             = -1;

		// Attributes
		public const string P_E_ADMIN_ENABLED        = "Enabled";
		public const bool   P_D_ADMIN_ENABLED        = true;
		public const string P_E_ADMIN_SID            = "SID";
		public const string P_D_ADMIN_SID            = "";
		public const string P_E_ADMIN_USERTYPE       = "UserType";
		public const string P_E_ADMIN_USERNAME       = "AdminName";
		public const string P_D_ADMIN_USERNAME       = "";
		/// <summary>
		/// These two bound the admin name length from 1 to 250, so a zero-length name is below the
		/// minimum and a 251-character one is above the maximum.
		/// </summary>
		public const int    P_L_MIN_ADMIN_USERNAME   = 1;
		public const int    P_L_MAX_ADMIN_USERNAME   = 250;
		public const string P_E_ADMIN_GROUPID        = "GroupID";
		public const string P_E_GROUP_ENABLED        = "GroupEnabled";

		public const string P_E_ADMIN_INVITATION_TARGET        = "TargetDev";
		/// <summary>
		/// Target values run 0 and then 2 to 7, with no value 1 defined here, so a stored 1 matches
		/// none of these constants.
		/// </summary>
		public const int    P_V_ADMIN_INVITATION_WINDOWS       = 0;
		public const int    P_V_ADMIN_INVITATION_LINUX         = 2;
		public const int    P_V_ADMIN_INVITATION_MAC           = 3;
		public const int    P_V_ADMIN_INVITATION_IOS           = 4;
		public const int    P_V_ADMIN_INVITATION_ANDROID       = 5;
		public const int    P_V_ADMIN_INVITATION_CHROMEAPP     = 6;
		public const int    P_V_ADMIN_INVITATION_HTML5         = 7;
		/// <summary>
		/// Written as the string "0", the text form of P_V_ADMIN_INVITATION_WINDOWS, while the
		/// target values themselves are ints, so comparing the two needs a conversion one way or
		/// the other.
		/// </summary>
		public const string P_D_ADMIN_INVITATION_TARGET        = "0";
		public const string P_E_ADMIN_INVITATION_CONN_MODE     = "ConnMode";
		public const string P_E_ADMIN_INVITATION_PUB_IP        = "PubIP";
		public const string P_D_ADMIN_INVITATION_PUB_IP        = "";
		public const string P_E_ADMIN_INVITATION_EMAIL         = "Email";
		public const string P_D_ADMIN_INVITATION_EMAIL         = "";
		public const string P_E_ADMIN_INVITATION_SSO_ENABLED   = "SSOEnabled";
		public const bool   P_D_ADMIN_INVITATION_SSO_ENABLED   = false;
		public const string P_E_ADMIN_INVITATION_SSO           = "SSO";
		public const string P_D_ADMIN_INVITATION_SSO           = "";
		/// <summary>
		/// The theme has two constants besides its name: the int 0 under the same suffix, and
		/// P_D_ADMIN_INVITATION_THEME, the text "&lt;Default&gt;", which has no matching P_E_ name.
		/// </summary>
		public const string P_E_ADMIN_INVITATION_THEMEID       = "Theme";
		public const int    P_D_ADMIN_INVITATION_THEMEID       = 0;
		public const string P_D_ADMIN_INVITATION_THEME         = "<Default>";
		/// <summary>
		/// The text "AuthType" is the same as AuthenticationConsts.P_E_AUTHTYPE, and both paired
		/// values are 0, so a search for the text finds both.
		/// </summary>
		public const string P_E_ADMIN_INVITATION_AUTHTYPE      = "AuthType";
		public const int    P_D_ADMIN_INVITATION_AUTHTYPE      = 0;

		/// <summary>
		/// Each of these string constants holds one section name as text. None has its own paired
		/// value; all share P_D_UIMANAGESECT and P_D_UIMANAGESECT_SITEID below.
		/// </summary>
		public const string P_E_UIMANAGESECT_FARMINFO					= "FarmInfo";
		public const string P_E_UIMANAGESECT_SITEINFO					= "SiteInfo";
		public const string P_E_UIMANAGESECT_TENANTS					= "Tenants";
		public const string P_E_UIMANAGESECT_RDPSERVERS					= "RDPServers";
		public const string P_E_UIMANAGESECT_RDPGROUPS					= "RDPGroups";
		public const string P_E_UIMANAGESECT_RDPSCHEDULER				= "RDPScheduler";
		public const string P_E_UIMANAGESECT_RDPSESSMGMNT				= "RDPSessionMgmnt";
		public const string P_E_UIMANAGESECT_PROVIDERS					= "Providers";
		public const string P_E_UIMANAGESECT_VDIHOSTS					= "VDIHosts";
		public const string P_E_UIMANAGESECT_VDIPOOLS					= "VDIPools";
		public const string P_E_UIMANAGESECT_VDITEMPLATES				= "VDITemplates";
		public const string P_E_UIMANAGESECT_RDSHTEMPLATES				= "RDSHTemplates";
		public const string P_E_UIMANAGESECT_VDIDESKTOPS				= "VDIDesktops";
		public const string P_E_UIMANAGESECT_VDISESSMGMNT				= "VDISessionMgmnt";
		public const string P_E_UIMANAGESECT_VDISCHEDULER				= "VDIScheduler";
		public const string P_E_UIMANAGESECT_GATEWAYS					= "Gateways";
		public const string P_E_UIMANAGESECT_TUNNELLINGPOLICIES			= "TunnellingPolicies";
		public const string P_E_UIMANAGESECT_PCS						= "PCs";
		public const string P_E_UIMANAGESECT_PUBAGENTS					= "PubAgents";
		public const string P_E_UIMANAGESECT_AUTOPROMOTE				= "AutoPromote";
		public const string P_E_UIMANAGESECT_CBAPI						= "CBAPI";
		public const string P_E_UIMANAGESECT_HALB						= "HALB";
		public const string P_E_UIMANAGESECT_AUDITING					= "Auditing";
		public const string P_E_UIMANAGESECT_GLOBALLOGGING				= "GlobalLogging";
		public const string P_E_UIMANAGESECT_REDIRURL					= "RedirURL";
		public const string P_E_UIMANAGESECT_NOTIFICATIONS				= "Notifications";
		public const string P_E_UIMANAGESECT_GLOBALCLIENTSETTS			= "GlobalClientSetts";
		public const string P_E_UIMANAGESECT_SITEFEATURES				= "SiteFeatures";
		public const string P_E_UIMANAGESECT_THEMES						= "Themes";
		public const string P_E_UIMANAGESECT_CERTIFICATES				= "Certificates";
		public const string P_E_UIMANAGESECT_ENROLLMENTSERVERS			= "EnrollmentServers";
		/// <summary>
		/// The identifier is spelled ADINTERGRATION while its text is "ADIntegration", so a search
		/// for either spelling finds only one of them.
		/// </summary>
		public const string P_E_UIMANAGESECT_ADINTERGRATION				= "ADIntegration";
		public const string P_E_UIMANAGESECT_WVD						= "WVD";
		public const string P_E_UIMANAGESECT_WVDSESSMGMNT				= "WVDSessionMgmnt";
		public const string P_E_UIMANAGESECT_LOADBALANCER				= "LoadBalancer";
		public const string P_E_UIMANAGESECT_CPULOADBALANCER			= "CPULoadBalancer";
		public const string P_E_UIMANAGESECT_PUBLISHING					= "Publishing";
		public const string P_E_UIMANAGESECT_QUICKKEYPAD				= "QuickKeypad";
		public const string P_E_UIMANAGESECT_UNIVERSALPRINTING			= "UniversalPrinting";
		public const string P_E_UIMANAGESECT_UNIVERSALSCANNING			= "UniversalScanning";
		public const string P_E_UIMANAGESECT_CONNECTION					= "Connection";
		public const string P_E_UIMANAGESECT_CONNAUTHENTICATE			= "ConnAuthenticate";
		public const string P_E_UIMANAGESECT_CONNSETTINGS				= "ConnSettings";
		/// <summary>
		/// The identifier and the text differ by the "Conn" prefix ("ConnMFAuthenticate"), as with
		/// CONNALLOWEDDEVS and "ConnAllowedDevices", so the text can't be inferred from the
		/// identifier.
		/// </summary>
		public const string P_E_UIMANAGESECT_MFAUTHENTICATE				= "ConnMFAuthenticate";
		public const string P_E_UIMANAGESECT_SAML						= "SAML";
		public const string P_E_UIMANAGESECT_CONNALLOWEDDEVS			= "ConnAllowedDevices";
		public const string P_E_UIMANAGESECT_DEVICEMANAGER				= "DeviceManager";
		public const string P_E_UIMANAGESECT_DEVICES					= "Devices";
		public const string P_E_UIMANAGESECT_WINDEVICEGROUPS			= "WinDeviceGroups";
		public const string P_E_UIMANAGESECT_DEVICESOPTIONS				= "DevicesOptions";
		public const string P_E_UIMANAGESECT_DEVICESSCHEDULE			= "DevicesSchedule";
		public const string P_E_UIMANAGESECT_POLICIES					= "Policies";
		public const string P_E_UIMANAGESECT_ADMINISTRATION				= "Administration";
		public const string P_E_UIMANAGESECT_FARMFEATURES				= "FarmFeatures";
		public const string P_E_UIMANAGESECT_MONITORING					= "Monitoring";
		public const string P_E_UIMANAGESECT_REPORTING					= "Reporting";
		public const string P_E_UIMANAGESECT_LICENSING					= "Licensing";
		public const string P_E_UIMANAGESECT_APPPACKAGE					= "AppPackage";
		/// <summary>
		/// The text "ADGrpSessMngmt" abbreviates differently from both its identifier and the
		/// "SessionMgmnt" text of the other session entries.
		/// </summary>
		public const string P_E_UIMANAGESECT_ADGROUPSSESSMGMNT			= "ADGrpSessMngmt";



		/// <summary>
		/// One boolean and one site ID cover every section name above: false, and -1, the same
		/// negative ID as P_D_ADMIN_ID.
		/// </summary>
		public const bool   P_D_UIMANAGESECT                            = false;
		public const int 	P_D_UIMANAGESECT_SITEID						= -1;

		/// <summary>
		/// Stands apart from the section list above and has no paired value in this class.
		/// </summary>
		public const string P_E_MYACCOUNTADMIN					= "MyAccountAdmin";



	}


}
