/*
 * Defines compile-time constants for multi-factor authentication settings, grouped by provider:
 * display strings, key names (P_K_), entry names (P_E_), allowed values (P_V_), defaults (P_D_)
 * and numeric limits (P_L_ and the _MIN/_MAX pairs). Many defaults are written as a reference to
 * an allowed value or display string in the same group, so they change when that value changes. C#
 * copies const values into every assembly that uses them when it is compiled, so a changed value
 * only reaches code that is rebuilt. The System import supplies the UInt32 type used by the
 * auto-action constants.
 */
using System;

namespace RASAdminEngine.Core.CppConstants
{
    public static class MFAConsts
    {
        /// <summary>
        /// Display strings for the providers. Some are reused below as defaults (P_D_TOTP_TYPE,
        /// P_D_EMAILOTP_DISPLAYNAME), so editing this text also changes those defaults.
        /// </summary>
        public const string DEEPNET_STR = "Deepnet";
        public const string DEEPNETDUALSHIELD_STR = "Deepnet DualShield";
        public const string SAFENET_STR = "SafeNet";
        public const string RADIUS_STR = "RADIUS";
        public const string AZURE_RADIUS_STR = "Azure MFA server (RADIUS)";
        public const string DUO_RADIUS_STR = "Duo (RADIUS)";
        public const string FORTI_RADIUS_STR = "FortiAuthenticator (RADIUS)";
        public const string TEK_RADIUS_STR = "TekRADIUS";
        public const string GAUTH_TOTP_STR = "Google Authenticator";
        public const string TOTP_STR = "TOTP";
        public const string MICROSOFT_TOTP_STR = "Microsoft Authenticator";
        public const string EMAIL_OTP_STR = "Email OTP";

        public const string P_K_SECLEVAUTH = "SecLevAuth";

        //MFA Types
        public const int P_V_SECLEVAUTH_TYPE_NONE = 0;
        /// <summary>
        /// The type codes run from 0 to 11 with no gaps or repeats. A new provider needs a number
        /// not yet used, because a repeated number would make two types compare equal.
        /// </summary>
        public const int P_V_SECLEVAUTH_TYPE_DEEPNET = 1;
        public const int P_V_SECLEVAUTH_TYPE_SAFENET = 2;
        public const int P_V_SECLEVAUTH_TYPE_RADIUS = 3;
        public const int P_V_SECLEVAUTH_TYPE_RADIUS_AZURE = 4;
        public const int P_V_SECLEVAUTH_TYPE_RADIUS_DUO = 5;
        public const int P_V_SECLEVAUTH_TYPE_RADIUS_FORTI = 6;
        public const int P_V_SECLEVAUTH_TYPE_RADIUS_TEKRADIUS = 7;
        public const int P_V_SECLEVAUTH_TYPE_TOTP_GAUTH = 8;
        public const int P_V_SECLEVAUTH_TYPE_TOTP = 9;
        public const int P_V_SECLEVAUTH_TYPE_TOTP_MICROSOFT = 10;
        public const int P_V_SECLEVAUTH_TYPE_EMAIL_OTP = 11;
        
        public const string P_E_SECLEVAUTH_TYPE = "Type";
        /// <summary>
        /// The default type is the none code, 0. It is written as a reference, so it follows
        /// P_V_SECLEVAUTH_TYPE_NONE if that value changes.
        /// </summary>
        public const int P_D_SECLEVAUTH_TYPE = P_V_SECLEVAUTH_TYPE_NONE;

        /// <summary>
        /// Each exclusion switch has a list entry below with the same abbreviation plus Lst, such
        /// as ExcGWIPs and ExcGWIPsLst. Client IPs also have a second list, ExcClIPsv6Lst, which
        /// has no switch of its own.
        /// </summary>
        public const string P_E_SECLEVAUTH_EXC_USERS = "SecLevExcl";
        public const string P_E_SECLEVAUTH_EXC_GATEWAYIPS = "ExcGWIPs";
        public const string P_E_SECLEVAUTH_EXC_CLIENTIPS = "ExcClIPs";
        public const string P_E_SECLEVAUTH_EXC_CLIENTMACS = "ExcClMAC";
        public const bool P_D_SECLEVAUTH_EXC_USERS = false;
        public const bool P_D_SECLEVAUTH_EXC_GATEWAYIPS = false;
        public const bool P_D_SECLEVAUTH_EXC_CLIENTIPS = false;
        public const bool P_D_SECLEVAUTH_EXC_CLIENTMACS = false;

        public const string P_E_SECLEVAUTH_EXC_USERS_LST = "SecLevExclLst";
        public const string P_E_SECLEVAUTH_EXC_GATEWAYIPS_LST = "ExcGWIPsLst";
        public const string P_E_SECLEVAUTH_EXC_CLIENTIPS_LST = "ExcClIPsLst";
        public const string P_E_SECLEVAUTH_EXC_CLIENTIPSV6_LST = "ExcClIPsv6Lst";
        public const string P_E_SECLEVAUTH_EXC_CLIENTMACS_LST = "ExcClMACLst";

        //Authentication method
        public const int P_V_SECLEVAUTH_AUTHMODE_MANDATORY = 0;
        /// <summary>
        /// Authentication modes 0 to 2. Unlike most groups here, they have no entry name and no
        /// default constant in this class.
        /// </summary>
        public const int P_V_SECLEVAUTH_AUTHMODE_CREATETOK = 1;
        public const int P_V_SECLEVAUTH_AUTHMODE_CURRUSERS = 2;

        //Restriction Settings
        public const string P_E_SECLEVAUTH_EXCLUSTION = "Exclusion";
        public const bool P_D_SECLEVAUTH_EXCLUSTION = true;

        //Use default sec lev auth settings
        public const string P_E_USEDEFAULTEXCLUSIONSETTINGS = "UseDefaultExclusionSettings";
        public const bool P_D_USEDEFAULTEXCLUSIONSETTINGS = true;
        public const string P_E_USEDEFAULTRESTRICTIONSETTINGS = "UseDefaultRestrictionSettings";
        public const bool P_D_USEDEFAULTRESTRICTIONSETTINGS = true;
        public const string P_E_REPLICATESECONDLEVELTOALLSITES = "Rep2ndLvlAuth";
        public const bool P_D_REPLICATESECONDLEVELTOALLSITES = true;

        //RDP licensing
        public const bool P_D_LICENSE_COUNT_DIRECT_RDP = false;
        /// <summary>
        /// Unlike the groups around them, the two licensing defaults have no matching entry-name
        /// constant in this class.
        /// </summary>
        public const bool P_D_LICENSE_COUNT_DIRECT_RDP_FOR_VDI = false;

        public const string P_K_MULTIFACTORAUTH = "MultiFactorAuth";
        public const string P_K_THEMETOMFA = "ThemeToMFA";
        public const int P_D_SECLEVAUTH_ID = -1;

        //SafeNet ...............
        public const string P_K_SAFENET = "Safenet";

        /// <summary>
        /// This entry string is the same as P_E_DEEPNET_SERVER_PATH, so the name alone does not
        /// tell the two server paths apart. The two groups differ in their P_K_ constants, not in
        /// this name.
        /// </summary>
        public const string P_E_SAFENET_SERVER_PATH = "ServerPath";
        public const string P_D_SAFENET_SERVER_PATH = "http://localhost/OTPAuthentication/Service.asmx";

        public const string P_E_SAFENET_WEBSERVICEURL = "WebServURL";
        public const string P_D_SAFENET_WEBSERVICEURL = "http://localhost/TMSWebAPI/Service.asmx";

        /// <summary>
        /// The user store entry has no default constant, unlike the server path and the web service
        /// URL above it.
        /// </summary>
        public const string P_E_SAFENET_USERSTORE = "UsrStre";

        // Challenge/response.
        public const string P_E_SAFENET_AUTHMODE = "CTFU";

        //Deepnet DualShield ....
        public const string P_K_DEEPNET = "Deepnet";
        /// <summary>
        /// This provider is off by default, and its SSL flag also defaults to false.
        /// </summary>
        public const string P_E_DEEPNET_ENABLED = "Enabled";
        public const bool P_D_DEEPNET_ENABLED = false;
        public const int P_V_DEEPNET_TYPE_DUALSHIELD = 0;
        public const string P_E_DEEPNET_SERVER_PATH = "ServerPath";
        public const string P_E_DEEPNET_AGENT = "DNAgent";
        public const string P_D_DEEPNET_AGENT = "ASXG";
        public const string P_E_DEEPNET_SSL = "SSL";
        public const bool P_D_DEEPNET_SSL = false;
        public const string P_E_DEEPNET_APPLICATION = "App";
        public const string P_E_DEEPNET_APPLICATIONID = "AppID";
        public const string P_E_DEEPNET_DEFAULT_DOMAIN = "DefDomain";

        // Challenge/response
        public const string P_E_DEEPNET_AUTHMODE = "CTFU";
        /// <summary>
        /// The default mode is a bare literal 0, so no P_V_ constant names it. The entry string
        /// just above is the same as P_E_SAFENET_AUTHMODE.
        /// </summary>
        public const int P_D_DEEPNET_AUTHMODE = 0;

        public const string P_E_DEEPNET_TOKENTYPE = "TokenType";
        /// <summary>
        /// Token type codes are 1 and 3, and no constant is defined for 2. The default follows
        /// MOBILEID because P_D_DEEPNET_TOKENTYPE refers to it.
        /// </summary>
        public const int P_V_DEEPNET_TOKENTYPE_MOBILEID = 1;
        public const int P_V_DEEPNET_TOKENTYPE_QUICKID = 3;
        public const int P_D_DEEPNET_TOKENTYPE = P_V_DEEPNET_TOKENTYPE_MOBILEID;

        /// <summary>
        /// Each activation channel (SMS, email, token) defaults to true, while challenged logon
        /// defaults to false.
        /// </summary>
        public const string P_E_DEEPNET_ACTIVATE_SMS = "ActSMS";
        public const bool P_D_DEEPNET_ACTIVATE_SMS = true;
        public const string P_E_DEEPNET_ACTIVATE_EMAIL = "ActEmail";
        public const bool P_D_DEEPNET_ACTIVATE_EMAIL = true;
        public const string P_E_DEEPNET_ACTIVATE_TOKEN = "ActToken";
        public const bool P_D_DEEPNET_ACTIVATE_TOKEN = true;
        public const string P_E_DEEPNET_CHALLENGED_LOGON = "ChallengedLogon";
        public const bool P_D_DEEPNET_CHALLENGED_LOGON = false;

        //TOTP ...............
        public const string P_K_TOTP = "TOTP";

        /// <summary>
        /// The TOTP type is a string, not an int code. Its default is GAUTH_TOTP_STR itself, so
        /// editing that display text also changes the default type value.
        /// </summary>
        public const string P_E_TOTP_TYPE = "TOTPType";
        public const string P_D_TOTP_TYPE = GAUTH_TOTP_STR;

        public const string P_E_TOTP_ALLOW_ENROLLMENT = "AllowEnrollment";
        public const int P_V_TOTP_ALLOW_ENROLLMENT = 0;
        public const int P_V_TOTP_ALLOWUNTIL_ENROLLMENT = 1;
        public const int P_V_TOTP_DONOTALLOW_ENROLLMENT = 2;
        public const int P_D_TOTP_ALLOW_ENROLLMENT = P_V_TOTP_ALLOW_ENROLLMENT;

        public const string P_E_TOTP_SHOW_INFORMATION_FOR_UNENROLLED_USERS = "ShowInformationForUnenrolledUsers";
        /// <summary>
        /// Codes 0 to 2 mean always, only if enrollment is allowed, and never. The default is the
        /// middle one, 1.
        /// </summary>
        public const int P_V_TOTP_SHOW_INFORMATION_FOR_UNENROLLED_USERS_ALWAYS = 0;
        public const int P_V_TOTP_SHOW_INFORMATION_FOR_UNENROLLED_USERS_IF_ENROLLMENT_ALLOWED = 1;
        public const int P_V_TOTP_SHOW_INFORMATION_FOR_UNENROLLED_USERS_NEVER = 2;
        public const int P_D_TOTP_SHOW_INFORMATION_FOR_UNENROLLED_USERS = P_V_TOTP_SHOW_INFORMATION_FOR_UNENROLLED_USERS_IF_ENROLLMENT_ALLOWED;

        public const string P_E_TOTP_UNTIL_DATETIME = "UntilDateTime";

        /// <summary>
        /// Only five tolerance values have names: multiples of 30 from 0 to 120. The default is 0,
        /// and a value such as 45 has no constant.
        /// </summary>
        public const string P_E_TOTP_TOLERANCE = "Tolerance";
        public const int P_V_TOTP_TOLERANCE_NONE = 0;
        public const int P_V_TOTP_TOLERANCE_30 = 30;
        public const int P_V_TOTP_TOLERANCE_60 = 60;
        public const int P_V_TOTP_TOLERANCE_90 = 90;
        public const int P_V_TOTP_TOLERANCE_120 = 120;
        public const int P_D_TOTP_TOLERANCE = P_V_TOTP_TOLERANCE_NONE;

        public const string P_E_TOTP_AUTHACCNAME = "AuthAccName";
        /// <summary>
        /// Account-name sources 0 to 2. The default is 0, the site/farm choice.
        /// </summary>
        public const int P_V_TOTP_AUTHACCNAME_SITEFARM = 0;
        public const int P_V_TOTP_AUTHACCNAME_THEMENAME = 1;
        public const int P_V_TOTP_AUTHACCNAME_PROVIDERNAME = 2;
        public const int P_D_TOTP_AUTHACCNAME = P_V_TOTP_AUTHACCNAME_SITEFARM;

        public const string P_D_TOTP_USERMESSAGEPROMPT = "Check your Authenticator application for your password";

        //EmailOTP
        public const string P_K_EMAILOTP = "EmailOTP";

        /// <summary>
        /// Email OTP lifespan in seconds, with limits 30 and 300. The default of 60, one minute,
        /// lies inside that range.
        /// </summary>
        public const string P_E_EMAILOTP_LIFESPAN = "OTPLifespanSec";
        public const int P_V_EMAILOTP_LIFESPAN_MIN = 30;
        public const int P_V_EMAILOTP_LIFESPAN_MAX = 300;
        public const int P_D_EMAILOTP_LIFESPAN = 60;

        public const string P_E_EMAILOTP_EMAILCONTENT = "EmailContent";
        /// <summary>
        /// Placeholders for the email content. They use the same %NAME% form as the RADIUS
        /// attribute variables further down.
        /// </summary>
        public const string P_V_EMAILOTP_VAR_OTP = "%OTP%";
        public const string P_V_EMAILOTP_VAR_DURATION = "%DURATION%";
        public const string P_D_EMAILOTP_EMAILCONTENT = "";

        public const string P_E_EMAILOTP_EMAILSUBJECT = "EmailSubject";
        public const string P_D_EMAILOTP_EMAILSUBJECT = "Verification code for Parallels client authentication";

        public const string P_E_EMAILOTP_ALLOWEXTERNALEMAIL = "AllowEnrollExternalEmail";
        public const bool P_D_EMAILOTP_ALLOWEXTERNALEMAIL = false;

        /// <summary>
        /// Storage codes 0 to 2. The default is 0, the RAS choice.
        /// </summary>
        public const string P_E_EMAILOTP_STORAGE = "Storage";
        public const int P_V_EMAILOTP_STORAGE_RAS = 0;
        public const int P_V_EMAILOTP_STORAGE_ADMAIL = 1;
        public const int P_V_EMAILOTP_STORAGE_ADCUSTOM = 2;
        public const int P_D_EMAILOTP_STORAGE = P_V_EMAILOTP_STORAGE_RAS;

        /// <summary>
        /// This is the only prompt entry name in the class. It pairs with three prompt defaults:
        /// P_D_TOTP_USERMESSAGEPROMPT, P_D_EMAILOTP_USERMESSAGEPROMPT and
        /// P_D_RADIUS_USERMESSAGEPROMPT.
        /// </summary>
        public const string P_E_USERMESSAGEPROMPT = "UserMessagePrompt";
        public const string P_D_EMAILOTP_USERMESSAGEPROMPT = "Check your email for your verification code";

        public const string P_E_EMAILOTP_CUSTOMADATTR = "CustomADAttr";
        public const string P_D_EMAILOTP_CUSTOMADATTR = "";

        public const string P_E_EMAILOTP_OTPLENGTH = "OTPLength";
        /// <summary>
        /// OTP length limits are 4 and 20, and the default of 6 lies between them.
        /// </summary>
        public const int P_V_EMAILOTP_OTPLENGTH_MIN = 4;
        public const int P_V_EMAILOTP_OTPLENGTH_MAX = 20;
        public const int P_D_EMAILOTP_OTPLENGTH = 6;

        public const string P_E_EMAILOTP_DISPLAYNAME = "DisplayName";
        /// <summary>
        /// The default display name is EMAIL_OTP_STR itself, so both always hold the same text.
        /// </summary>
        public const string P_D_EMAILOTP_DISPLAYNAME = EMAIL_OTP_STR;

        public const string VIRTUAL_EMAILOTP = "<virtualemailotp>";


        //Radius ..............  
        public const string P_K_RADIUS = "Radius";

        public const string P_E_RADIUS_SERVER = "Server";
        public const string P_D_RADIUS_SERVER = "";

        /// <summary>
        /// The backup server has no default constant, unlike the primary server above.
        /// </summary>
        public const string P_E_RADIUS_BACKUP_SERVER = "BackupServer";

        public const string P_E_RADIUS_SERIAL = "Serial";
        public const int P_D_RADIUS_SERIAL = 0; // Primary + Backup in Parallel
        /// <summary>
        /// Mode 0 is parallel and 1 is serial. P_D_RADIUS_SERIAL above is a bare 0, not a reference
        /// to P_V_RADIUS_HA_MODE_PARALLEL, so renumbering these modes would not move the default.
        /// </summary>
        public const int P_V_RADIUS_HA_MODE_PARALLEL = 0;
        public const int P_V_RADIUS_HA_MODE_SERIAL = 1;
        public const string P_E_RADIUS_TYPENAME = "TypeName";
        public const string P_D_RADIUS_TYPENAME = "Radius OTP";
        public const string P_E_RADIUS_PORT = "Port";
        /// <summary>
        /// 1812 is the standard RADIUS authentication port.
        /// </summary>
        public const int P_D_RADIUS_PORT = 1812;
        public const string P_E_RADIUS_TIMEOUT = "Timeout";
        public const int P_D_RADIUS_TIMEOUT = 3;  // 3 seconds timeout

        public const string P_E_RADIUS_RETRIES = "Retries";
        public const int P_D_RADIUS_RETRIES = 3;

        public const string P_E_RADIUS_SECRETKEY = "Secret";
        public const string P_D_RADIUS_SECRETKEY = "";

        public const string P_E_RADIUS_PWDENCODING = "PwdEnc";
        /// <summary>
        /// Password encodings 0 to 3: PAP and CHAP, each also in a UTF-8 form (2 and 3). The
        /// default, 0, is plain PAP.
        /// </summary>
        public const int P_V_RADIUS_PWDENCODING_PAP = 0;
        public const int P_V_RADIUS_PWDENCODING_CHAP = 1;
        public const int P_V_RADIUS_PWDENCODING_PAP_UTF8 = 2;
        public const int P_V_RADIUS_PWDENCODING_CHAP_UTF8 = 3;
        public const int P_D_RADIUS_PWDENCODING = P_V_RADIUS_PWDENCODING_PAP;

        /// <summary>
        /// Both the username-only flag and the forward-first-OTP flag default to false.
        /// </summary>
        public const string P_E_RADIUS_USEUSERNAMEONLY = "UsernameOnly";
        public const bool P_D_RADIUS_USEUSERNAMEONLY = false;
        public const string P_E_RADIUS_FORWARDFIRSTOTP2AD = "Fwd1stPwd2Ad";
        public const bool P_D_RADIUS_FORWARDFIRSTOTP2AD = false;

        // Message Authenticator.
        public const string P_E_RADIUS_MSGAUTHFROMSERVER = "EnforceMsgAuthFromServer";
        /// <summary>
        /// Of the three RADIUS connection flags, this is the only one whose default is true.
        /// </summary>
        public const bool P_D_RADIUS_MSGAUTHFROMSERVER = true;

        /// <summary>
        /// Lower bound 0 for RADIUS numeric values. It is the only P_L_ constant in the class.
        /// </summary>
        public const int P_L_MIN_RADIUS_NUM_VAL = 0;

        public const string P_D_RADIUS_USERMESSAGEPROMPT = "";

        //Vendor Specific Attributes within Auto-Actions for RADIUS ................
        public const string P_K_RADIUS_ATTR = "Attr";
        /// <summary>
        /// Attribute value types 0 to 3: number, string, IP and time. The default is 1, string.
        /// </summary>
        public const string P_E_RADIUS_ATTR_TYPE = "Type";
        public const int P_V_RADIUS_ATTR_NUMBER = 0;
        public const int P_V_RADIUS_ATTR_STRING = 1;
        public const int P_V_RADIUS_ATTR_IP     = 2;
        public const int P_V_RADIUS_ATTR_TIME   = 3;
        public const int P_D_RADIUS_ATTR_TYPE = P_V_RADIUS_ATTR_STRING;
        public const string P_E_RADIUS_ATTR_VENDORID = "Vid";
        public const int P_D_RADIUS_ATTR_VENDORID = 0;
        public const string P_E_RADIUS_ATTR_VENDORNAME = "Vname";
        public const string P_D_RADIUS_ATTR_VENDORNAME = "";
        /// <summary>
        /// These entry names are lower case (id, value, name), unlike ID in other groups. A
        /// case-sensitive comparison would treat id and ID as different names.
        /// </summary>
        public const string P_E_RADIUS_ATTR_ID = "id";
        public const int P_D_RADIUS_ATTR_ID = 0;
        public const string P_E_RADIUS_ATTR_VALUE = "value";
        public const string P_D_RADIUS_ATTR_VALUE = "";
        public const string P_E_RADIUS_ATTR_NAME = "name";
        public const string P_D_RADIUS_ATTR_NAME = "";

        // Variable values for RADIUS, to support Azure and other MFA providers
        public const string P_V_RADIUS_ATTR_CLIENTPUBLICIP_VAR = "%CLIENTPUBLICIP%";
        public const string P_V_RADIUS_ATTR_CLIENTPRIVATEIP_VAR = "%CLIENTPRIVATEIP%";
        public const string P_V_RADIUS_ATTR_DEVICENAME_VAR = "%DEVICENAME%";
        public const string P_V_RADIUS_ATTR_DEVICEVENDOR_VAR = "%DEVICEVENDOR%";
        public const string P_V_RADIUS_ATTR_DEVICEMODEL_VAR = "%DEVICEMODEL%";
        public const string P_V_RADIUS_ATTR_DEVICEHWID_VAR = "%DEVICEHWID%";

        //Actions for RADIUS................
        public const string P_K_RADIUS_AUTO = "Auto";

        /// <summary>
        /// The entry name is a pattern with a C-style %d for a number, so action 2 would read
        /// Action_2. .NET string.Format leaves %d unchanged, so the number has to be inserted
        /// another way, for example with Replace.
        /// </summary>
        public const string P_E_RADIUS_ACTION = "Action_%d";
        public const string P_E_RADIUS_AUTO_ID = "ID";
        /// <summary>
        /// Auto-action IDs and MAX_ACTIONS are unsigned 32-bit values, while action and condition
        /// priorities are signed ints that default to -1.
        /// </summary>
        public const UInt32 P_D_RADIUS_AUTO_ID = 0;
        public const string P_E_RADIUS_AUTO_TITLE = "Title";
        public const string P_D_RADIUS_AUTO_TITLE = "";
        public const string P_E_RADIUS_AUTO_CMD = "Command";
        public const string P_D_RADIUS_AUTO_CMD = "";
        public const string P_E_RADIUS_AUTO_DESC = "Desc";
        public const string P_D_RADIUS_AUTO_DESC = "";

        // ClientSideConnMsg: Only applicable to clients authenticate RADIUS directly.
        public const string P_E_RADIUS_AUTO_CLIENTSIDECONNMSG = "ClientSideConnMsg";
        public const string P_D_RADIUS_AUTO_CLIENTSIDECONNMSG = "";

        public const string P_E_RADIUS_AUTO_IMAGE = "Image";
        /// <summary>
        /// Image values run from 100 to 106, seven choices. The default sits at the lower bound,
        /// 100.
        /// </summary>
        public const int P_V_RADIUS_AUTO_IMAGE_MIN = 100;
        public const int P_V_RADIUS_AUTO_IMAGE_MAX = 106;
        public const int P_D_RADIUS_AUTO_IMAGE = 100;

        public const string P_E_RADIUS_AUTO_SEND = "AutoSend";
        public const bool P_D_RADIUS_AUTO_SEND = false;

        public const string P_E_RADIUS_AUTO_ENABLED = "Enabled";
        public const bool P_D_RADIUS_AUTO_ENABLED = true;

        public const string P_E_RADIUS_AUTO_PRIORITY = "Priority";
        public const int P_D_RADIUS_AUTO_PRIORITY = -1;

        /// <summary>
        /// The upper limit of five actions is a UInt32, so comparing it with an int count widens
        /// both sides to long.
        /// </summary>
        public const UInt32 MAX_ACTIONS = 5;

        //Conditions to trigger auto-actions on RADIUS................
        public const string P_K_RADIUS_AUTOCONDITIONS = "AutoConditions";

        /// <summary>
        /// NextID starts at 1, one above the default condition's ID of 0, so the starting NextID
        /// never equals the default condition's ID.
        /// </summary>
        public const string P_E_RADIUS_AUTOCONDITIONS_NEXTID = "NextID";
        public const int P_D_RADIUS_AUTOCONDITIONS_NEXTID = 1;
        public const string P_E_RADIUS_AUTOCONDITIONS_ID = "ID";
        public const int P_D_RADIUS_AUTOCONDITIONS_ID = -1;
        public const string P_E_RADIUS_AUTOCONDITIONS_ENABLED = "Enabled";
        /// <summary>
        /// The same Enabled entry has two defaults: false for the conditions group and true for
        /// each condition item.
        /// </summary>
        public const bool P_D_RADIUS_AUTOCONDITIONS_ENABLED = false;
        public const bool P_D_RADIUS_AUTOCONDITIONS_ITEM_ENABLED = true;
        public const string P_E_RADIUS_AUTOCONDITIONS_PRIORITY = "Priority";
        public const int P_D_RADIUS_AUTOCONDITIONS_PRIORITY = -1;
        public const string P_E_RADIUS_AUTOCONDITIONS_PATTERN = "Patterns";
        public const string P_E_RADIUS_AUTOCONDITIONS_AUTOID = "AutoIDs";
        public const UInt32 P_D_RADIUS_AUTOCONDITIONS_DEFAULTCONDITION_ID = 0;
        /// <summary>
        /// The default condition is defined by ID 0, the pattern * and its own key name, Default.
        /// </summary>
        public const string P_D_RADIUS_AUTOCONDITIONS_DEFAULTCONDITION_PATTERN = "*";
        public const string P_K_RADIUS_AUTOCONDITIONS_DEFAULT = "Default";
        public const string P_K_RADIUS_IGNOREERRS = "IgnoreErrors";
        public const string P_D_RADIUS_DUO_IGNORE_ERROR1 = "New SMS passcodes sent.";
    }
}
