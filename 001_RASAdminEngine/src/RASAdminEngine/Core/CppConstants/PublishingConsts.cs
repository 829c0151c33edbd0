/*
 * Holds publishing-related setting names, default values and enumerated codes as compile-time
 * constants, with no methods or state. Most settings come as a pair: a P_E_ string naming an
 * entry, followed by a P_D_ constant of the matching type holding its default. P_V_ and C_V_
 * integers list the allowed codes of enumerated settings, and P_K_ strings hold further names.
 * Some defaults are defined from a value constant rather than a literal, so they move with it.
 * Every member is const, so other assemblies copy the values in when they are built and must be
 * rebuilt to see a change.
 */
using System;

namespace RASAdminEngine.Core.CppConstants
{
    public static class PublishingConsts
	{

		/// <summary>
		/// The entry-name-then-default layout starting here repeats through most of the class, so a
		/// new setting is normally added as both constants side by side.
		/// </summary>
		public const string P_E_PW_USEEXTPROXY = "UseExtProxy";
		public const bool P_D_PW_USEEXTPROXY= false;
		public const string P_E_PW_EXTPROXYNAME = "ExtProxyName";
		public const string P_D_PW_EXTPROXYNAME = "";
		public const string P_E_PW_BACKUPROXY = "BackupProxy";
		public const string P_D_PW_BACKUPROXY = "";
		public const string P_E_PW_APPSPERROW = "AppsPerRow";
		public const int P_D_PW_APPSPERROW = 3;
		public const string P_E_PW_WEBPAGETEMPLATE = "WebPageTemplate";
		public const string P_D_PW_WEBPAGETEMPLATE = "";
		public const string P_E_PW_OUTPUTDIR = "OutputDir";
		public const string P_D_PW_OUTPUTDIR = "";
		public const string P_E_PW_ICONBGCOLOR = "IconBGColor";
		/// <summary>
		/// Colour defaults are stored as text in the form RGB(r,g,b), not as packed integers:
		/// 206,203,206 for the icon background and 0,0,0 for the icon text.
		/// </summary>
		public const string P_D_PW_ICONBGCOLOR = "RGB(206,203,206)";
		public const string P_E_PW_ICONTXTCOLOR = "IconTXTColor";
		public const string P_D_PW_ICONTXTCOLOR = "RGB(0,0,0)";
		public const string P_E_PW_PUBOBJCOUNT = "PubObjIndex";

		public const string P_K_PUBLISHING = "Publishing";
		public const string P_E_PUB_APPCOUNT = "AppCount";
		/// <summary>
		/// "ID" is also the value of P_E_PUB_ROUTING_ID and of QuickKeypadConsts.P_E_QKPITEM_ID,
		/// and "Description" recurs in P_E_PUB_ROUTING_DESCRIPTION; equal strings compare equal, so
		/// only the constant used tells these names apart.
		/// </summary>
		public const string P_E_PUB_ID = "ID";
		public const string P_E_PUB_NAME = "Name";
		public const string P_E_PUB_TYPE = "Type";
		public const string P_E_PUB_SUBTYPE = "SubType";
		public const string P_E_PUB_DESCRIPTION = "Description";
		public const string P_E_PUB_ICONSIZE = "IconSize";
		public const string P_E_PUB_ICON = "Icon";
		public const string P_E_PUB_ICONMODULE = "IconModule";
		public const string P_E_PUB_ICONINDEX = "IconIndex";
		public const string P_E_PUB_FARMID = "FarmID";
		public const string P_E_PUB_ICONID = "IconID";
		public const string P_E_PUB_HDICONID = "HDIconID";
		public const string P_E_PUB_PARENTID = "ParentID";
		public const string P_E_PUB_PREVIOUSID = "Previous";
		public const string P_E_PUB_DATA = "Data";
		public const string P_E_PUB_NEXTID = "Next";
		
		public const string P_E_PUB_ICONHASH = "IconMD5";
		public const string P_E_PUB_HDICONHASH = "HDIconMD5";
		
		public const string P_E_PUB_GLOBAL = "Global";
		public const string P_E_PUB_REPLICATE = "Replicate";
		
		public const string P_E_PUB_BEFORE = "Before";
		public const string P_E_PUB_AFTER = "After";
		
		public const string P_E_PUB_ENABLED = "Enabled";

		/// <summary>
		/// The Enabled entry has three listed states, 0, 1 and 2, rather than a plain flag.
		/// </summary>
		public const int P_V_PUB_DISABLED= 0;
		public const int P_V_PUB_ENABLED= 1;
		public const int P_V_PUB_MAINTENANCE= 2;

		/// <summary>
		/// Defined from P_V_PUB_ENABLED rather than the literal 1, so changing that value constant
		/// also changes this default.
		/// </summary>
		public const int P_D_PUB_ENABLED = P_V_PUB_ENABLED;
		
		public const string P_K_PUB_MAINTENANCEMSGS = "MaintenanceMsgs";
		public const string P_E_PUB_MAINTENANCEMSG = "Msg";
		/// <summary>
		/// All eleven language defaults carry the same %PUBLISHEDITEMNAME% token; a new translation
		/// that dropped or reworded the token would no longer match the others.
		/// </summary>
		public const string P_D_PUB_MAINTENANCEMSG_EN = "Application %PUBLISHEDITEMNAME% is in maintenance. Please, contact your administrator.";
		public const string P_D_PUB_MAINTENANCEMSG_DE = "Anwendung %PUBLISHEDITEMNAME% ist im Wartungsmodus. Wenden Sie sich bitte an Ihren Administrator.";
		/// <summary>
		/// The JP, CS, CT and KR texts hold non-ASCII characters, so this source file has to stay
		/// in an encoding the compiler decodes correctly, or these defaults change silently.
		/// </summary>
		public const string P_D_PUB_MAINTENANCEMSG_JP = "アプリケーション %PUBLISHEDITEMNAME% はメンテナンス中です。管理者にお問い合わせください。";
		public const string P_D_PUB_MAINTENANCEMSG_FR = "L'application %PUBLISHEDITEMNAME% est en maintenance. Contactez l'administrateur.";
		public const string P_D_PUB_MAINTENANCEMSG_ES = "La aplicación %PUBLISHEDITEMNAME% se encuentra en mantenimiento. Contacte con su administrador.";
		public const string P_D_PUB_MAINTENANCEMSG_IT = "L'applicazione %PUBLISHEDITEMNAME% è in manutenzione. Contattare l'amministratore.";
		public const string P_D_PUB_MAINTENANCEMSG_PT = "O aplicativo %PUBLISHEDITEMNAME% está em manutenção. Entre em contato com o administrador.";
		public const string P_D_PUB_MAINTENANCEMSG_NL = "Toepassing %PUBLISHEDITEMNAME% is in onderhoud. Neem contact op met je beheerder.";
		public const string P_D_PUB_MAINTENANCEMSG_CS = "应用程序 %PUBLISHEDITEMNAME% 正在进行维护。请与管理员联系。";
		public const string P_D_PUB_MAINTENANCEMSG_CT = "應用程式 %PUBLISHEDITEMNAME% 正在維護中。請連絡管理員。";
		public const string P_D_PUB_MAINTENANCEMSG_KR = "%PUBLISHEDITEMNAME% 응용프로그램이 유지보수 중입니다. 관리자에게 문의하세요.";

		public const string P_E_REPLICATE_MAINTENANCESETTINGS = "RepMaintenance";
		public const bool P_D_REPLICATE_MAINTENANCESETTINGS = false;
		
		
		public const string P_E_PUB_INHERITMAINTENANCE = "InheritMaintenance";
		public const bool P_D_PUB_INHERITMAINTENANCE = true;

		public const string P_E_PUB_QKPTEMPLATEID = "QKPTemplateID";
		/// <summary>
		/// Declared uint with default 0, the same type QuickKeypadConsts uses for its own ID
		/// defaults.
		/// </summary>
		public const uint P_D_PUB_QKPTEMPLATEID = 0;

		public const string P_E_PUB_APPPACKAGE = "AppPackage";
		public const string P_D_PUB_APPPACKAGE = "";
		public const string P_E_PUB_APPPACKAGE_APP = "AppPackageApp";
		public const string P_D_PUB_APPPACKAGE_APP = "";

		public const string P_E_PUB_START_ON_LOGON = "StartOnLogon";
		public const bool P_D_PUB_START_ON_LOGON = false;
		public const string P_E_PUB_EXCLUDE_PRELAUNCH = "ExcludePrelaunch";
		public const bool P_D_PUB_EXCLUDE_PRELAUNCH = false;

		
		/// <summary>
		/// This flag and each Rep entry down to RepLocalApp defaults to false, like RepMaintenance
		/// above.
		/// </summary>
		public const string P_E_REPLICATE_USERFILTERING = "RepUserFilter";
		public const bool P_D_REPLICATE_USERFILTERING = false;
		public const string P_E_REPLICATE_CLIENTFILTERING = "RepClientFilter";
		public const bool P_D_REPLICATE_CLIENTFILTERING = false;
		public const string P_E_REPLICATE_IPFILTERING = "RepIPFilter";
		public const bool P_D_REPLICATE_IPFILTERING = false;
		public const string P_E_REPLICATE_MACFILTERING = "RepMACFilter";
		public const bool P_D_REPLICATE_MACFILTERING = false;
		public const string P_E_REPLICATE_OSFILTERING = "RepOSFilter";
		public const bool P_D_REPLICATE_OSFILTERING = false;
		public const string P_E_REPLICATE_DISPLAYSETTINGS = "RepDisplay";
		public const bool P_D_REPLICATE_DISPLAYSETTINGS = false;
		public const string P_E_REPLICATE_SHORTCUTSETTINGS = "RepShortcut";
		public const bool P_D_REPLICATE_SHORTCUTSETTINGS = false;
		public const string P_E_REPLICATE_EXTENSIONSSETTINGS = "RepExtensions";
		public const bool P_D_REPLICATE_EXTENSIONSSETTINGS = false;
		public const string P_E_REPLICATE_LICENSINGSETTINGS = "RepLicensing";
		public const bool P_D_REPLICATE_LICENSINGSETTINGS = false;
		public const string P_E_REPLICATE_SERVERSETTINGS = "RepServer";
		public const bool P_D_REPLICATE_SERVERSETTINGS = false;
		public const string P_E_REPLICATE_LOCALAPPSSETTINGS = "RepLocalApp";
		public const bool P_D_REPLICATE_LOCALAPPSSETTINGS = false;
		public const string P_E_PUB_PNGSIZE = "PngSize";
		public const string P_E_PUB_PNG = "PngIcon";
		public const string P_E_PUB_GIFSIZE = "GifSize";
		public const string P_E_PUB_GIF = "GifIcon";
		public const string P_E_PUB_CMD = "Cmd";
		public const string P_E_PUB_OLDAPP = "AppOld";
		public const string P_E_PUB_OLDUSERCHOICE = "UserChoiceOld";


		public const string P_E_PUB_PARAM = "Param";


		/// <summary>
		/// The object type codes run from -1 for the root to 10. Because -1 is also the value of
		/// P_V_PUBOBJ_NOPREVIOUS, a bare -1 only has meaning together with the entry it was read
		/// from.
		/// </summary>
		public const int P_V_PUBOBJ_ROOT = -1;
		public const int P_V_PUBOBJ_NONE = 0;
		public const int P_V_PUBOBJ_FOLDER= 1;
		public const int P_V_PUBOBJ_APP= 2;
		public const int P_V_PUBOBJ_DESKTOP= 3;
		public const int P_V_PUBOBJ_VDI= 4;
		public const int P_V_PUBOBJ_PCDESKTOP= 5;
		public const int P_V_PUBOBJ_PCDESKTOPAPP = 6;
		public const int P_V_PUBOBJ_VDIDESKTOPAPP = 7;
		public const int P_V_PUBOBJ_WVDDESKTOPAPP = 8;
		public const int P_V_PUBOBJ_WVDDESKTOP = 9;
		public const int P_V_PUBOBJ_LOCALAPP = 10;


		public const int P_V_PUBOBJ_NOPREVIOUS = -1;
		
		/// <summary>
		/// Lock scope codes 0 to 2 cover the item alone, the item with its children, and the
		/// children alone.
		/// </summary>
		public const int P_V_PUBOBJ_LOCKITEMONLY = 0;
		public const int P_V_PUBOBJ_LOCKITEMANDCHILDREN = 1;
		public const int P_V_PUBOBJ_LOCKCHILDRENONLY = 2;


		public const string P_E_HASH = "Hash";
		public const string P_E_MAINTENANCE = "Maintenance";


		public const string P_K_XTRASETT = "XtraSett";
		public const string P_K_GENERIC= "Gen";
		public const string P_K_DESKTOP_DESKSIZE= "DeskSize";
		public const string P_K_EXTENSIONS= "Ext";
		public const string P_K_SESSION= "Sess";
		public const string P_K_DESKTOP_APP= "DeskApp";
		public const string P_K_RDP= "RDP";

		public const string P_E_SERVER_ID= "ServerId";
		public const string P_E_TMPSESS_ID= "TmpSessId";
		public const string P_E_UNIQUE_ID = "UniqueID";
		public const string P_K_CLIENT_SETTINGS_ID = "ClntSetId";
		public const string P_K_CLIENT_SETTINGS_HASH = "ClntSetHash";
		public const string P_E_FLD_CHILDREN = "Children";


		/*NEW START APP SETTINGS */
		public const string P_E_PUBTO_DESKTOPSHRT  = "DesktopShrt";
		public const string P_E_PUBTO_STARTUPSHRT  = "StartUpShrt";
		public const string P_E_PUBTO_STARTSHRT  = "StartShrt";
		
		/// <summary>
		/// Of the three shortcut defaults, only the start shortcut is on; the desktop and startup
		/// shortcuts default to false.
		/// </summary>
		public const bool P_D_PUBTO_DESKTOPSHRT  = false;
		public const bool P_D_PUBTO_STARTUPSHRT  = false;
		public const bool P_D_PUBTO_STARTSHRT  = true;

		
		public const string P_E_PUBTO_PUBLISHTYPE = "PublishType";
		public const string P_E_PUBTO_GROUPLST  = "Group";
		public const string P_E_PUBTO_SERVERLST  = "Server";
		
		public const string P_E_PUBTO_STARTSHRTPATH  = "StartPath";
		/// <summary>
		/// The default path ends in %Groups%, the same token held in P_D_PUB_VARS_GROUP. The
		/// doubled backslash in the literal is a single backslash in the value.
		/// </summary>
		public const string P_D_PUBTO_STARTSHRTPATH  = "RAS Remote Desktops & Applications\\%Groups%";
		
		public const string P_D_PUB_VARS_GROUP = "%Groups%";

		/// <summary>
		/// "SiteID" is also held by P_E_PC_SITEID and P_E_VDI_SITEID, and "NoShare" by
		/// P_E_PUB_DONTSHARESESSION, so these constants differ only by name.
		/// </summary>
		public const string P_E_PUBTO_SITEID = "SiteID";
		public const string P_K_PERSITESETT = "PerSiteSett";

		public const string P_E_PUBTO_DONTSHARESESSION = "NoShare";
		

		public const string P_E_LINKWITHPCID= "PCID";
		public const int P_D_LINKWITHPCID= 0;
		public const string P_E_PC_SITEID = "SiteID";
		

		/* End Of New settings*/
		
		public const string P_E_DESKTOP_SIZE = "DesktopSize";
		/// <summary>
		/// These six codes, 0 to 5, form one desktop-size scheme. The C_V_ codes further down form
		/// a second scheme whose numbers overlap: 5 is full screen here but 1024x576 there. A
		/// stored number must be read with the scheme it was written in.
		/// </summary>
		public const int P_V_640_480 = 0;
		public const int P_V_800_600 = 1;
		public const int P_V_1024_768 = 2;
		public const int P_V_1152_864 = 3;
		public const int P_V_1280_1024 = 4;
		public const int P_V_FULLSCREEN = 5;

		/// <summary>
		/// Derived from P_V_FULLSCREEN, so the default size code is 5.
		/// </summary>
		public const int P_D_DESKTOP_SIZE = P_V_FULLSCREEN;
		
		public const string P_E_DESKTOP_WIDTH = "Width";
		public const int P_D_DESKTOP_WIDTH = 0;
		public const string P_E_DESKTOP_HEIGHT = "Height";
		public const int P_D_DESKTOP_HEIGHT = 0;
		public const string P_E_AVAIL_AREA = "UseAvailableArea";
		public const int P_D_AVAIL_AREA = 0;
		public const string P_E_CONNECT_CONSOLE= "ConnectToConsole";
		public const int P_D_CONNECT_CONSOLE= 0;

		/// <summary>
		/// Holds "Width", the same string as P_E_DESKTOP_WIDTH and P_E_PUB_DISPLAYWIDTH.
		/// </summary>
		public const string P_K_DESKTOP_WIDTH= "Width";
		public const string P_K_DESKTOP_HIGHT = "Hight";
		public const string P_K_DESKTOP_TYPE = "DesktopType";
		/// <summary>
		/// The desktop type codes defined here are 0, 2, 3 and 4; no constant in this class gives 1
		/// for this entry.
		/// </summary>
		public const int P_V_DESKTOP_TYPE_NORMAL= 0;
		public const int P_V_DESKTOP_TYPE_PC= 2;
		public const int P_V_DESKTOP_TYPE_GUEST= 3;
		public const int P_V_DESKTOP_TYPE_WVD= 4;
		public const string P_E_VDI_GUEST_OS = "GuestOS";


		public const string P_E_VDI_MATCH_MODE= "MatchingMode";
		/// <summary>
		/// Codes 1 to 3 carry the _OBSOLETE suffix. Only 0, any guest, has an unsuffixed constant,
		/// and P_D_VDI_MATCH_MODE takes that value.
		/// </summary>
		public const int P_V_PUB_VDI_MATCHMODE_SPECIFICGUEST_OBSOLETE= 1;
		public const int P_V_PUB_VDI_MATCHMODE_NAMERULE_OBSOLETE= 2;
		public const int P_V_PUB_VDI_MATCHMODE_SPECIFICTEMPLATE_OBSOLETE= 3;

		public const int P_V_PUB_VDI_MATCHMODE_ANYGUEST= 0;

		public const int P_D_VDI_MATCH_MODE= P_V_PUB_VDI_MATCHMODE_ANYGUEST;

		public const string P_E_VDI_NAME_RULE= "NameRule";
		public const int P_V_PUB_VDI_NAME_RULE_USERNAME= 0;
		public const int P_V_PUB_VDI_NAME_RULE_IP= 1;
		
		/// <summary>
		/// Derived from the user-name rule, so the default is 0; the other rule code is 1.
		/// </summary>
		public const int P_D_VDI_NAME_RULE= P_V_PUB_VDI_NAME_RULE_USERNAME;
		
		public const string P_E_VDI_POOLID= "PoolID";
		/// <summary>
		/// The pool ID defaults to -1, unlike the 0 default of P_D_LINKWITHPCID.
		/// </summary>
		public const int P_D_VDI_POOLID= -1;

		public const string P_E_PERSISTENT = "Prsistnt";
		public const bool P_D_PERSISTENT= true;

		public const string P_E_VDI_SITEID= "SiteID";
		
		public const string P_E_APP_SERVER_SET = "SrvAtt";
		
		public const string P_E_PUB_WINTYPE = "WinType";
		public const int P_V_WINTYPE_NORMAL = 0;
		public const int P_V_WINTYPE_MAX = 1;
		public const int P_V_WINTYPE_MIN = 2;
		
		/// <summary>
		/// Derived from P_V_WINTYPE_NORMAL, so the default window type is 0, out of 0 normal, 1
		/// maximised and 2 minimised.
		/// </summary>
		public const int P_D_PUB_WINTYPE = P_V_WINTYPE_NORMAL;

		public const string P_E_PUB_ONEINSTANCEPERUSER = "OneInstPerUrs";
		public const bool P_D_PUB_ONEINSTANCEPERUSER= false;
		
		public const string P_E_ASSOCIATEFILEEXT= "EnableExt";
		public const bool P_D_ASSOCIATEFILEEXT= false;
		public const string P_E_EXTLIST = "Ext";
		public const string P_E_CUSTOMEXTFILTER = "CustomFilter";

		public const string P_E_SRVAPPATT_TARGET = "Target";
		public const string P_E_SRVAPPATT_SARTIN = "Sartin";
		public const string P_E_SRVAPPATT_PARAMETERS = "Parameters";
		public const string P_E_SRVAPPATT_SERVERID = "ServerID"; 
		
		public const int  P_V_PARAMETERS_MAXLEN = 1024;

		public const string P_E_SSID_LIST = "UserSSIDs";

		public const string P_E_PUB_LICENSELIMIT = "LicenseLimit";
		public const int P_D_PUB_LICENSELIMIT = 0;
		public const string P_E_PUB_RUNNINGINST = "RunningInstances";
		public const string P_E_PUB_STARTAPP = "StartApp";
		

		
		/// <summary>
		/// There are five limit-notification codes, 0 to 4. P_D_PUB_LIMITNOTIFY below is defined
		/// from the first of them, so it is 0.
		/// </summary>
		public const int  P_V_WARNUSER_NOSTART= 0;
		public const int  P_V_WARNUSER_START = 1;
		public const int  P_V_NOTIFYADMIN_START= 2;
		public const int  P_V_NOTIFYADMIN_USER_START = 3;
		public const int  P_V_NOTIFYADMIN_USER_NOSTART = 4;
		
		public const string P_E_PUB_LIMITNOTIFY= "LimitNotify";
		public const int P_D_PUB_LIMITNOTIFY= P_V_WARNUSER_NOSTART;

		public const string P_E_PUB_DONTSHARESESSION = "NoShare";
		public const bool P_D_PUB_DONTSHARESESSION = false;

		public const string P_E_PUB_DISPLAYDEPTH = "Depth";
		public const int P_D_PUB_DISPLAYDEPTH = 5;
		public const string P_E_PUB_DISPLAYWIDTH = "Width";
		public const int P_D_PUB_DISPLAYWIDTH = 0;
		public const string P_E_PUB_DISPLAYHEIGHT = "Height";
		public const int P_D_PUB_DISPLAYHEIGHT = 0;
		public const string P_E_PUB_WAITFORPRINTERS = "WaitForPrinters";
		public const int P_D_PUB_WAITFORPRINTERS = 0;
		public const string P_E_PUB_WAITFORPRINTERS_TIMEOUT = "WaitForPrintersTimeout";
		public const int P_D_PUB_WAITFORPRINTERS_TIMEOUT = 20;
		public const string P_E_PUB_MAXIMISEAPPFORMOBILE = "StartMaxForMobiles";
		public const bool P_D_PUB_MAXIMISEAPPFORMOBILE = true;
		public const string P_E_PUB_WYSESTARTFULLSCREEN = "StartFullscreenForWYSE";
		public const bool P_D_PUB_WYSESTARTFULLSCREEN = false;
		public const string P_K_PUB_ROUTING_ROUTESLIST = "Routes";
		public const string P_E_PUB_OPTIMALROUTING_ENABLED = "EnableOptimalRouting";
		public const bool P_D_PUB_OPTIMALROUTING_ENABLED = false;
		public const string P_E_PUB_ROUTING_PUBLICADDRESS = "PublicAddress";
		public const string P_D_PUB_ROUTING_PUBLICADDRESS = "";
		public const string P_E_PUB_ROUTING_PORT = "Port";
		/// <summary>
		/// The port defaults, 80 here and 443 for SSL, are the well-known HTTP and HTTPS ports.
		/// </summary>
		public const int P_D_PUB_ROUTING_PORT= 80;
		public const string P_E_PUB_ROUTING_SSLPORT = "SSLPort";
		public const int P_D_PUB_ROUTING_SSLPORT = 443;
		public const string P_E_PUB_ROUTING_ID = "ID";
		/// <summary>
		/// The route ID default is a uint, while the reference type and reference ID defaults are
		/// int, so assigning one kind to the other needs a cast.
		/// </summary>
		public const uint P_D_PUB_ROUTING_ID = 0;
		public const string P_E_PUB_ROUTING_REFTYPE = "ReferenceType";
		public const int P_D_PUB_ROUTING_REFTYPE = 0;
		public const string P_E_PUB_ROUTING_REFID = "ReferenceID";
		public const int P_D_PUB_ROUTING_REFID = 0;
		public const string P_E_PUB_ROUTING_ENABLED = "RouteEnabled";
		public const bool P_D_PUB_ROUTING_ENABLED = true;
		public const string P_E_PUB_ROUTING_DESCRIPTION = "Description";
		public const string P_D_PUB_ROUTING_DESCRIPTION = "";
		public const string P_E_PUB_ROUTING_PRIORITY = "Priority";
		/// <summary>
		/// Route priority and P_D_CUSTOMROUTE_ID both default to -1.
		/// </summary>
		public const int P_D_PUB_ROUTING_PRIORITY = -1;
		public const int P_D_CUSTOMROUTE_ID = -1;
		public const string P_K_PUB_ROUTING_PREFROUTESLIST = "PrefRoutes";
		public const string P_E_PUB_INHERITSHORTCUTS = "InheritShortcuts";
		public const bool P_D_PUB_INHERITSHORTCUTS = true;
		public const string P_E_PUB_INHERITDISPLAY = "InheritDisplay";
		public const bool P_D_PUB_INHERITDISPLAY = true;
		public const string P_E_PUB_INHERITLICENSING = "InheritLicening";
		public const bool P_D_PUB_INHERITLICENSING = true;
		/// <summary>
		/// 9999999 lies well inside int's maximum of 2147483647.
		/// </summary>
		public const int P_V_MAX_LICENSES = 9999999;
		public const int P_D_LICENSE_USAGE_CHECK_THRESHOLD = 250;
		public const bool P_D_LICENSE_USAGE_CHECK_FORCED = false;
		public const string P_E_PUB_APPINFO = "AppInfo";
		public const string P_E_PUB_RESTRICTION_INFO = "RestrictionInfo";
		public const string P_E_FOLDER_ADMINONLY = "AdminOnly";
		public const bool P_D_FOLDER_ADMINONLY = false;

		/// <summary>
		/// These four publish scopes take the codes 0 to 3 and, unlike the rest, carry no P_
		/// prefix.
		/// </summary>
		public const int PUBLISH_FARM = 0;
		public const int PUBLISH_GROUP = 1;
		public const int PUBLISH_INDIVIDUAL = 2;
		public const int PUBLISH_NONE = 3;

		public const string P_K_LOCALDESKTOPAPP_WIN = "Win";
		public const string P_K_LOCALDESKTOPAPP_LINUX = "Linux";
		public const string P_K_LOCALDESKTOPAPP_MAC = "Mac";
		public const string P_K_LOCALDESKTOPAPP_ANDROID = "Droid";
		public const string P_K_LOCALDESKTOPAPP_IOS = "IOS";
		public const string P_K_LOCALDESKTOPAPP_HTML5 = "Html5";
		/// <summary>
		/// Every platform enable flag defaults to true. Only the Windows entry constant has ENABLE
		/// in its name; the Linux, Mac, Android, IOS and HTML5 entry constants omit it while their
		/// defaults keep it, so matching names by identical suffix pairs only the Windows one.
		/// </summary>
		public const string P_E_LOCALAPP_ENABLEWIN = "EnableWin";
		public const bool P_D_LOCALAPP_ENABLEWIN = true;
		public const string P_E_LOCALAPP_LINUX = "EnableLinux";
		public const bool P_D_LOCALAPP_ENABLELINUX = true;
		public const string P_E_LOCALAPP_MAC = "EnableMac";
		public const bool P_D_LOCALAPP_ENABLEMAC = true;
		public const string P_E_LOCALAPP_ANDROID = "EnableAndroid";
		public const bool P_D_LOCALAPP_ENABLEANDROID = true;
		public const string P_E_LOCALAPP_IOS = "EnableIOS";
		public const bool P_D_LOCALAPP_ENABLEIOS = true;
		public const string P_E_LOCALAPP_HTML5 = "EnableHtml5";
		public const bool P_D_LOCALAPP_ENABLEHTML5 = true;
		public const string P_E_LOCALAPP_URL = "URL";
		public const string P_D_LOCALAPP_URL = "";
		public const string P_E_LOCALAPP_USEIFAVAIL = "UseIfAvail";
		public const bool P_D_LOCALAPP_USEIFAVAIL = false;
		public const string P_E_LOCALAPP_SECONDARYAVAIL = "SecAvail";
		public const string P_K_SELECTED_GUESTS = "SelectedGuests";

		/// <summary>
		/// In this scheme, 0 and 1 are the two non-fixed modes, and 2 to 24 are fixed sizes, each
		/// paired with a C_T_ text in the form width x height.
		/// </summary>
		public const int C_V_USEAVAILAREA= 0;
		public const int C_V_FULLSCREEN= 1;
		
		public const string C_T_640_480 = "640x480";
		public const int C_V_640_480 = 2;
		public const string C_T_800_600 = "800x600";
		public const int C_V_800_600 = 3;
		public const string C_T_854_480 = "854x480";
		public const int C_V_854_480 = 4;
		public const string C_T_1024_576= "1024x576";
		public const int C_V_1024_576 = 5;
		public const string C_T_1024_768 = "1024x768";
		public const int C_V_1024_768 = 6;
		public const string C_T_1152_864 = "1152x864";
		public const int C_V_1152_864 = 7;
		public const string C_T_1280_720= "1280x720";
		public const int C_V_1280_720 = 8;
		public const string C_T_1280_768= "1280x768";
		public const int C_V_1280_768 = 9;
		public const string C_T_1280_800= "1280x800";
		public const int C_V_1280_800 = 10;
		public const string C_T_1280_960 = "1280x960";
		public const int C_V_1280_960 = 11;
		public const string C_T_1280_1024 = "1280x1024";
		public const int C_V_1280_1024 = 12;
		public const string C_T_1360_768 = "1360x768";
		public const int C_V_1360_768 = 13;
		public const string C_T_1366_768 = "1366x768";
		public const int C_V_1366_768 = 14;
		public const string C_T_1400_1050 = "1400x1050";
		public const int C_V_1400_1050 = 15;
		public const string C_T_1440_900 = "1440x900";
		public const int C_V_1440_900 = 16;
		public const string C_T_1600_900 = "1600x900";
		public const int C_V_1600_900 = 17;
		public const string C_T_1600_1024 = "1600x1024";
		public const int C_V_1600_1024 = 18;
		public const string C_T_1600_1200 = "1600x1200";
		public const int C_V_1600_1200 = 19;
		public const string C_T_1680_1050 = "1680x1050";
		public const int C_V_1680_1050 = 20;
		public const string C_T_1920_1080 = "1920x1080";
		public const int C_V_1920_1080 = 21;
		public const string C_T_1920_1200 = "1920x1200";
		public const int C_V_1920_1200 = 22;
		public const string C_T_1920_1440 = "1920x1440";
		public const int C_V_1920_1440 = 23;
		public const string C_T_2048_1152 = "2048x1152";
		public const int C_V_2048_1152 = 24;
		/// <summary>
		/// C_V_CUSTOM has no C_T_ text. At 25 it is one past the last fixed size, 2048x1152 at 24.
		/// </summary>
		public const int C_V_CUSTOM = 25;


		/// <summary>
		/// Width is bounded to 200–4096 and height to 200–2048. Every fixed C_T_ size falls inside
		/// these bounds: the widest, 2048x1152, gives 2048 ≤ 4096 and 1152 ≤ 2048, and the smallest
		/// height, 480, is above 200.
		/// </summary>
		public const int MAX_DESKTOPWIDTH_V6= 4096;
		public const int MAX_DESKTOPHEIGHT_V6= 2048;
		public const int MIN_DESKTOPWIDTH_V6= 200;
		public const int MIN_DESKTOPHEIGHT_V6= 200;

		public const string P_E_PROHIBIT_DESKTOP = "ProhibitDesktop";
		public const bool P_D_PROHIBIT_DESKTOP = false;
		public const string P_E_PROHIBIT_DESKTOPLST = "ProhibitDesktopLst";
		public const string P_D_PROHIBIT_DESKTOPLST = "";


		/// <summary>
		/// 0x00000100 sets only bit 8, so it can be combined with other flags by bitwise OR and
		/// tested by AND without disturbing other bits.
		/// </summary>
		public const uint TS_PERF_ENABLE_DESKTOP_COMPOSITION = 0x00000100;
	}

}
