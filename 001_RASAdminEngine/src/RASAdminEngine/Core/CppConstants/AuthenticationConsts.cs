/*
 * Collects authentication names and values: authentication type codes, connection authentication
 * flags, web access and single sign-on names, patch level numbers and a few length limits. The
 * type codes are plain ints compared by value. The connection types are uint bit flags, and the
 * default combines two of them.
 */
namespace RASAdminEngine.Core.CppConstants
{
	using System;
	using System.Net.Sockets;
	using System.Management.Automation;
	/// <summary>
	/// Summary description for AuthenticationConsts.
	/// </summary>
	public static class AuthenticationConsts {
		public const string P_E_ALLOW_WEBAUTH = "AllowWebAuth";

		// Global PPS definitions
		public const string P_E_AUTHENTICATION     = "Authentication";
		public const bool   P_D_AUTHENTICATION     = true;
		public const string P_E_AUTHENTICATION_TYPE = "Auth_type";
		public const int    P_V_AUTHENTICATION_USER_PASSW      = 0;
		public const int    P_V_AUTHENTICATION_SMARTCARD       = 1;
		public const int    P_V_AUTHENTICATION_USER_PASSW_SMARTCARD = 2;
		/// <summary>
		/// The value 0 equals P_V_AUTHENTICATION_USER_PASSW.
		/// </summary>
		public const int    P_D_AUTHENTICATION_TYPE            = 0;

		public const string P_E_CONN_AUTHTYPE							= "ConnAuthType";

		/// <summary>
		/// Each flag is a distinct power of two (1, 2, 4, 8), so adding them gives the same result
		/// as a bitwise OR. The value below is 1 + 4 = 5, which sets the credentials and web bits.
		/// </summary>
		public const uint	P_V_CONN_AUTHTYPE_CREDENTIALS				= 1;
		public const uint	P_V_CONN_AUTHTYPE_SMARTCARD					= 2;
		public const uint	P_V_CONN_AUTHTYPE_WEB						= 4;
		public const uint	P_V_CONN_AUTHTYPE_WEBCREDENTIALS			= 8;
		public const uint	P_D_CONN_AUTHTYPE							= AuthenticationConsts.P_V_CONN_AUTHTYPE_CREDENTIALS + AuthenticationConsts.P_V_CONN_AUTHTYPE_WEB;	// Credentials + Web


		// Web Access
		public const string P_E_SAMACCOUNT              = "SamAccount";
		public const string P_E_USERNAME                = "User";
		public const string P_D_USERNAME                = "";
		public const string P_E_FAVORITES               = "Favorites";

		public const string P_E_FORCENETBIOS            = "ForceNetBIOS";
		public const bool   P_D_FORCENETBIOS            = false; // Legacy value = true
		/// <summary>
		/// Two values belong to one name: false under the plain identifier and true under the
		/// LEGACY one.
		/// </summary>
		public const bool   P_D_FORCENETBIOS_LEGACY     = true; // Legacy value = true

		public const int    V_SECPATCHLEVEL_0           = 0;
		public const int    V_SECPATCHLEVEL_1           = 1;
		/// <summary>
		/// LATEST is its own literal 1, not a reference to V_SECPATCHLEVEL_1, so adding a higher
		/// level means updating this value by hand.
		/// </summary>
		public const int    V_SECPATCHLEVEL_LATEST      = 1; // saml auto connect fix

		// Single Sign 0n
		public const string P_E_ALLDOMAINS              = "AllDomains";
		public const bool   P_D_ALLDOMAINS              = true;
		public const string P_E_REPLICATEAUTHENTICATION = "RepAuth";
		public const bool   P_D_REPLICATEAUTHENTICATION = true;
		public const string P_E_AUTHTYPE                = "AuthType";
		public const int    P_V_AUTHTYPE_CREDS          = 0;
		public const int    P_V_AUTHTYPE_SSO            = 1;
		/// <summary>
		/// The value 0 equals P_V_AUTHTYPE_CREDS.
		/// </summary>
		public const int    P_D_AUTHTYPE                = 0;

		public const int P_V_CLIENTPUBLICIPDETECT_PAYLOAD_MAX = 1024;



		public const string MFA_PPS = "MFAAuth";

		public const string MFA_VALIDATEACCESS_PPS = "MFAValidateAccess";


		public const int    MAX_MFAAUTH_ACTION_LEN      = 20;



		public const string RENSAFEN_DOWNLOAD_PAGE          = "https://download.vendor.example/ras/v";

	}


}
