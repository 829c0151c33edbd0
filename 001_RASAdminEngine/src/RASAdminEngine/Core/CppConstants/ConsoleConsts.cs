/*
 * Console setting names and defaults, grouped as percent-wrapped placeholder variables, toolbar
 * and logon preferences, default ports, a reset-session interval with bounds, port protocol and
 * firewall codes, a status timeout and a save option bit.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class ConsoleConsts
    {
        public const string P_D_VAR_MSIINSTALL = @"%MSIINSTALL%";
        public const string P_D_VAR_DOWNLOADLINK = @"%DOWNLOADLINK%";

        public const string P_D_SUBNET = "0.0.0.0";

        /// <summary>
        /// The three literals are joined at compile time, so the result is still a const, written
        /// as "::{", the braced value, then "}".
        /// </summary>
        public const string INITIALDIR_NETWORKSHARE = "::{" + @"F02C1A0D-BE21-4350-88B0-7367FC96EF3C" + "}";

        public const string P_D_VAR_SITENAME = "%SITE%";

        public const string P_E_RESETRASCONSOLESESSION = "ResetRASSession";

        /// <summary>
        /// The bounds run from 900 to 604800; the default of 0 lies below the minimum, so it cannot
        /// be mistaken for any in-range value.
        /// </summary>
        public const int P_V_RESETRASCONSOLESESSION_MIN = 900;
        public const int P_V_RESETRASCONSOLESESSION_MAX = 604800;
        public const int P_D_RESETRASCONSOLESESSION = 0;
        // Port Protocol
        public const int P_V_PORT_PROTOCOL_TCP = 0;
        public const int P_V_PORT_PROTOCOL_UDP = 1;
        /// <summary>
        /// ANY (2) has no string form; only TCP and UDP get one below.
        /// </summary>
        public const int P_V_PORT_PROTOCOL_ANY = 2;
        public const string P_V_PORT_PROTOCOL_TCP_STR = "TCP";
        public const string P_V_PORT_PROTOCOL_UDP_STR = "UDP";

        //Firewall
        public const uint P_V_FWRULE_PROFILE_NONE = 0;

        public const string P_E_TOOLBAR_VIEW = "ToolbarView";
        public const int V_TOOLBAR_NOTEXT = 0;
        public const int V_TOOLBAR_TEXTBOTTOM = 1;
        public const int V_TOOLBAR_TEXTRIGHT = 2;
        /// <summary>
        /// The default toolbar view is text at the bottom, code 1.
        /// </summary>
        public const int P_D_TOOLBAR_VIEW = V_TOOLBAR_TEXTBOTTOM;

        public const string P_E_TOOLBAR_ICONS = "IconSmall";
        public const bool P_D_TOOLBAR_ICONS = false;

        public const string P_E_TOOLBAR_VISIBLE = "ToolbarVisible";
        public const bool P_D_TOOLBAR_VISIBLE = true;

        public const string P_E_FLATVIEW_REP_PRESSED = "FlatviewReportingPressed";
        public const bool P_D_FLATVIEW_REP_PRESSED = false;


        public const string P_E_REMEMBERLOGON = "RememberLogon";
        public const bool P_D_REMEMBERLOGON = false;

        public const string P_E_LASTSITEID = "LastSiteID";
        /// <summary>
        /// The last site and last farm IDs default to -1, below any non-negative ID.
        /// </summary>
        public const int P_D_LASTSITEID = -1;

        public const string P_E_LASTFARMID = "LastFarmID";
        public const int P_D_LASTFARMID = -1;

        public const string P_E_APPSERVERPORT = "AppServerPort";
        public const int P_D_APPSERVERPORT = 20002;

        public const string P_E_RDPPORT = "RDPPort";
        /// <summary>
        /// 3389 is the standard RDP port.
        /// </summary>
        public const int P_D_RDPPORT = 3389;

        //Runtime
        public const string P_K_CONSOLE_RUNTIME_EVENTS_CHANNEL = "ConsoleEventsChannel";
        public const string P_E_STATUSTIMEOUT = "StatusTimeout";
        /// <summary>
        /// 60000 milliseconds is 60 seconds.
        /// </summary>
        public const int P_D_STATUSTIMEOUT = 60000;//Msec

        //Save Options
        public const int P_V_SUPP_OPTION_SAVE = 0x00000001;
    }
}
