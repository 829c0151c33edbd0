/*
 * Defines the names, allowed values and defaults for theme configuration as compile-time
 * constants: P_E_ names are attribute names, P_V_ are allowed values, P_D_ are defaults and P_K_
 * are node or entity names. Several defaults are defined through other constants, so changing a
 * P_V_ value also moves every default built on it. There is no state and no required call order.
 * C# const values are copied into each assembly that uses them, so a changed value only takes
 * effect after those assemblies are rebuilt.
 */
using System;

namespace RASAdminEngine.Core.CppConstants
{
    /// <summary>
    /// Holds only const fields, so it needs no instance or initialization and cannot get out of
    /// sync at run time.
    /// </summary>
    public static class ThemeConsts
    {
        // Themes configuration entity attributes names list

        // ID                       - Int32
        public const string P_E_THEME_ID = "ID";

        // Enabled                  - Boolean
        public const string P_E_THEME_ENABLED = "Enabled";

        // UIName                   - String
        public const string P_E_THEME_UINAME = "UIName";

        // Description              - String
        public const string P_E_THEME_DESCRIPTION = "Description";

        // GroupEnabled             - Boolean
        public const string P_E_THEME_GROUPENABLED = "GroupEnabled";

        // GroupList                - List of group names and groups SIDs with attributes P_E_GROUPLISTNAME and P_E_GROUPLISTSID
        public const string P_E_THEME_GROUP_LIST = "GroupList";

        // GroupName   
        public const string P_E_THEME_GROUP_NAME = "GroupName";

        // GroupSid   
        public const string P_E_THEME_GROUP_SID = "GroupSid";

        // MsgPostLogon - String
        public const string P_E_THEME_MSGPOSTLOGON_DEPRECATED = "MsgPreLogon";
        public const string P_E_THEME_MSGPOSTLOGON = "MsgPostLogon";

        // The attribute MsgPreLogon used to store msgPrelogon before version 21.1
        public const string P_E_THEME_HTML5_MSGPRELOGON_DEPRECATED = "MsgPostLogon";
        public const string P_E_THEME_HTML5_MSGPRELOGON = "MsgPreLogon";

        // HTML5UseMsgPostLogon
        public const string P_E_THEME_HTML5_USEMSGPOSTLOGON = "HTML5UseMsgPostLogon";
        /// <summary>
        /// The HTML5 post-logon message is off by default; this flag pairs with the
        /// HTML5MsgPostLogon text attribute declared below.
        /// </summary>
        public const bool P_D_THEME_HTML5_USEMSGPOSTLOGON = false;

        // HTML5MsgPostLogon
        public const string P_E_THEME_HTML5_MSGPOSTLOGON = "HTML5MsgPostLogon";

        //  The application language: RDWeb - currently only en, ja, fr, de, es
        public const string P_E_THEME_HTML5_LANGUAGES = "Languages";
        public const string P_E_THEME_HTML5_LANGUAGE_DEF = "DefaultLanguage";

        // The web title: RDWeb - webTitle
        public const string P_E_THEME_HTML5_WEB_TITLE = "CompanyTitle";
        public const string P_E_THEME_HTML5_URL = "GWDefault";

        //Brand Client
        public const string P_E_THEME_BRANDEDWINCLIENT_URL = "WinClientURL";

        //  The loginPrompt(HTML5) : user name on the sign-in page  - RDWeb - loginPrompt
        public const string P_E_THEME_HTML5_LOGINPROMPT = "LoginPrompt";
        /// <summary>
        /// The default prompt is the literal token %FARM%, written in the same percent-delimited
        /// form as the %SITE% and %THEME% tokens further down.
        /// </summary>
        public const string P_D_THEME_HTML5_LOGINPROMPT = "%FARM%";

        // CustomizeColors RDWeb
        public const string P_E_THEME_HTML5_HDR_BKG_COLOR = "HeaderBkgColor";
        public const string P_E_THEME_HTML5_WRK_AREA_BKG_COLOR = "WorkAreaBkgColor";
        public const string P_E_THEME_HTML5_WRK_AREA_FRG_COLOR = "WorkAreaFrgColor";
        public const string P_E_THEME_HTML5_BTNS_BKG_COLOR = "ButtonsBkgColor";
        public const string P_E_THEME_HTML5_BTNS_FRG_COLOR = "ButtonsFrgColor";

        // CustomWorkareaImageType RDWeb.
        public const string P_E_THEME_HTML5_WEB_CUSTOMWORKAREAIMAGE_TYPE = "CustomWorkareaImageType";
        public const int P_V_THEME_HTML5_WEB_CUSTOMWORKAREAIMAGE_TYPE_URL = 0;
        public const int P_V_THEME_HTML5_WEB_CUSTOMWORKAREAIMAGE_TYPE_FILE = 1;
        /// <summary>
        /// This resolves to 0, the URL type, so a theme with no stored type reads its image from
        /// CustomWorkareaImageUrl rather than from the file ID on the next line.
        /// </summary>
        public const int P_D_THEME_HTML5_WEB_CUSTOMWORKAREAIMAGE_TYPE = P_V_THEME_HTML5_WEB_CUSTOMWORKAREAIMAGE_TYPE_URL;
        public const uint P_D_THEME_HTML5_WEB_CUSTOMWORKAREAIMAGE_FILEID = 0;

        // The value in the file extension (must be enough to match with MIME type)
        public const int P_V_THEME_HTML5_WEB_CUSTOMWORKAREAIMAGE_FILETYPE_JPG = 0;
        /// <summary>
        /// The file-type codes (JPG 0, PNG 1, SVG 2) are a separate numbering from the URL/FILE
        /// image-type codes above, which also start at 0, so a 0 only has meaning together with the
        /// attribute it came from.
        /// </summary>
        public const int P_V_THEME_HTML5_WEB_CUSTOMWORKAREAIMAGE_FILETYPE_PNG = 1;
        public const int P_V_THEME_HTML5_WEB_CUSTOMWORKAREAIMAGE_FILETYPE_SVG = 2;

        // CustomWorkareaImageUrl: RDWeb
        public const string P_E_THEME_HTML5_WEB_CUSTOMWORKAREAIMAGE_URL = "CustomWorkareaImageUrl";
        public const string P_D_THEME_HTML5_WEB_CUSTOMWORKAREAIMAGE_URL = "";

        // CustomWorkareaImageFit RDWeb.
        public const string P_E_THEME_HTML5_WEB_CUSTOMWORKAREAIMAGE_FIT = "CustomWorkareaImageFit";
        // Fill
        public const int P_V_THEME_HTML5_WEB_CUSTOMWORKAREAIMAGE_FILL = 0;
        // Tile
        public const int P_V_THEME_HTML5_WEB_CUSTOMWORKAREAIMAGE_TILE = 1;
        // Center
        public const int P_V_THEME_HTML5_WEB_CUSTOMWORKAREAIMAGE_CENTER = 2;
        // Fit
        public const int P_V_THEME_HTML5_WEB_CUSTOMWORKAREAIMAGE_FIT = 3;
        /// <summary>
        /// This resolves to 0, so the default fit mode is Fill.
        /// </summary>
        public const int P_D_THEME_HTML5_WEB_CUSTOMWORKAREAIMAGE_FIT = P_V_THEME_HTML5_WEB_CUSTOMWORKAREAIMAGE_FILL;

        // List of Themes to Background Images mapping node name
        public const string P_K_THEMETOIMAGE = "ThemeToImage";

        // ShowDownloadLink: RDWeb
        public const string P_E_THEME_HTML5_SHOWDOWNLOADLINK = "ShowDownloadLink";
        public const bool P_D_THEME_HTML5_SHOWDOWNLOADLINK = true;

        // P_E_THEME_FTRPRT_TEXT
        public const string P_E_THEME_FTRPRT_TEXT = "FtrText";

        // P_E_THEME_FTRPRT_LINK
        public const string P_E_THEME_FTRPRT_LINK = "FtrLink";

        // P_E_THEME_FTRPRT_TLTP
        public const string P_E_THEME_FTRPRT_TLTP = "FtrTooltip";

        // P_E_THEME_FTRPRT_LIST
        public const string P_E_THEME_FTRPRT_LIST = "FooterPropertiesList";

        public const string P_E_THEME_HTML5_FAVICONIMG = "FaviconImg";
        public const string P_E_THEME_HTML5_LOGOIMG = "LogoImg";
        public const string P_K_THEME_HTML5_INPUTPROMPTS = "inputPrompts";
        public const string P_K_THEME_HTML5_USERPROMPT = "userPrompt";
        public const string P_K_THEME_HTML5_PASSWORDPROMPT = "passwordPrompt";

        // Default Theme Colors
        public const string P_V_THEME_COLOR_RED = "RGB(212, 40, 54)";
        /// <summary>
        /// Colors are stored as strings of the form "RGB(r, g, b)" with decimal channels; for
        /// example, the red below has r 212, g 40 and b 54.
        /// </summary>
        public const string P_V_THEME_COLOR_DARK_GRAY = "RGB(77, 77, 77)";
        public const string P_V_THEME_COLOR_WHITE_SMOKE = "RGB(241, 241, 241)";
        public const string P_V_THEME_COLOR_BLACK = "RGB(13, 13, 15)";
        public const string P_V_THEME_COLOR_ROYAL_BLUE = "RGB(61, 115, 216)";
        public const string P_V_THEME_COLOR_LIGHT_BLUE = "RGB(0, 153, 255)";
        public const string P_V_THEME_COLOR_LIGHT_PINK = "RGB(253, 233, 230)";
        public const string P_V_THEME_COLOR_PINK = "RGB(229, 130, 136)";

        // headerBackgroundColor
        public const string P_D_THEME_HTML5_HDR_BKG_COLOR = P_V_THEME_COLOR_RED;

        // workAreaBackgroundColor - rdweb
        public const string P_D_THEME_HTML5_WRK_AREA_BKG_COLOR = P_V_THEME_COLOR_WHITE_SMOKE;

        // workAreaForegroundColor - rdweb
        public const string P_D_THEME_HTML5_WRK_AREA_FRG_COLOR = P_V_THEME_COLOR_BLACK;

        // buttonsBackgroundColor - rdweb
        public const string P_D_THEME_HTML5_BTNS_BKG_COLOR = P_V_THEME_COLOR_ROYAL_BLUE;

        // HeaderSolidColor: RDWeb headerSolidColor
        public const string P_E_THEME_HTML5_HDR_SOLID_COLOR = "HeaderSolidColor";
        public const bool P_D_THEME_HTML5_HDR_SOLID_COLOR = false;

        /// <summary>
        /// Selects the work-area background: 0 is a solid color, 1 to 5 are the numbered images,
        /// and 200 is a custom image.
        /// </summary>
        public const string P_E_THEME_HTML5_HDR_WORKAREA_IMAGE = "WorkareaImage";
        public const int P_V_THEME_HTML5_HDR_WORKAREA_SOLIDCOLOR = 0;
        public const int P_V_THEME_HTML5_HDR_WORKAREA_1 = 1;
        public const int P_V_THEME_HTML5_HDR_WORKAREA_2 = 2;
        public const int P_V_THEME_HTML5_HDR_WORKAREA_3 = 3;
        public const int P_V_THEME_HTML5_HDR_WORKAREA_4 = 4;
        public const int P_V_THEME_HTML5_HDR_WORKAREA_5 = 5;
        /// <summary>
        /// The custom value 200 sits far outside the numbered range, so it is never confused with a
        /// built-in image number.
        /// </summary>
        public const int P_V_THEME_HTML5_HDR_WORKAREA_CUSTOM = 200;

        public const int P_D_THEME_HTML5_HDR_WORKAREA_IMAGE = P_V_THEME_HTML5_HDR_WORKAREA_1;
        public const int P_V_THEME_HTML5_HDR_WORKAREA_IMAGE_MIN = P_V_THEME_HTML5_HDR_WORKAREA_1;
        /// <summary>
        /// The MIN and MAX bounds cover only 1 to 5. A range check against them accepts images 1 to
        /// 5 but rejects both 0 (solid color) and 200 (custom), so those two values need their own
        /// checks.
        /// </summary>
        public const int P_V_THEME_HTML5_HDR_WORKAREA_IMAGE_MAX = P_V_THEME_HTML5_HDR_WORKAREA_5;

        // WinUseMsgPostLogon
        public const string P_E_THEME_WIN_USEMSGPOSTLOGON = "WinUseMsgPostLogon";
        public const bool P_D_THEME_WIN_USEMSGPOSTLOGON = false;

        // WINMsgPostLogon
        public const string P_E_THEME_WIN_MSGPOSTLOGON = "WinMsgPostLogon";

        // WINCOMPANYTITLE
        public const string P_E_THEME_WIN_COMPANYTITLE = "WinCompany";
        /// <summary>
        /// This and the next default supply the Windows client company title and app name when a
        /// theme does not set its own.
        /// </summary>
        public const string P_D_THEME_WIN_COMPANYTITLE = "Examplesoft";

        // WINAPPNAME
        public const string P_E_THEME_WIN_APPNAME = "WinAppName";
        public const string P_D_THEME_WIN_APPNAME = "Examplesoft Client";

        // WINLOGOIMG
        public const string P_E_THEME_WIN_LOGOIMG = "WinLogoImg";

        // WINAPPICON
        public const string P_E_THEME_WIN_APPICON = "WinAppIcon";

        // WINMENUITEM
        public const string P_E_THEME_WIN_MENU_ITEM = "WinMenuItem";

        // WINURLS
        public const string P_E_THEME_WIN_URLS = "WinURLs";

        // WINTHEMECOLOR
        public const string P_E_THEME_WIN_THEMECOLOR = "WinThemeColor";
        /// <summary>
        /// The Windows client default, RGB(255, 0, 0), is pure red and differs from
        /// P_V_THEME_COLOR_RED, which is RGB(212, 40, 54), so the Windows and HTML5 red defaults
        /// are not the same color.
        /// </summary>
        public const string P_D_THEME_WIN_THEMECOLOR = "RGB(255, 0, 0)";

        /// <summary>
        /// Sets an upper bound of 500 on theme message length.
        /// </summary>
        public const int MAX_THEME_MSG_LEN = 500;

        // OverrideGWSettings
        public const string P_E_THEME_OVERRIDEGWSETTINGS = "OverrideGWSettings";
        public const bool P_D_THEME_OVERRIDEGWSETTINGS = false;

        // OverrideDomainSettings
        public const string P_E_THEME_DOMAIN_OVERRIDE = "OverrideDomainSettings";
        public const bool P_D_THEME_DOMAIN_OVERRIDE = false;

        // Domain
        public const string P_E_THEME_DOMAIN = "Domain";

        public const string P_D_THEME_THEME = "";

        public const string P_E_THEME_ENABLE_COOKIECONSENT = "CookieConsent";
        /// <summary>
        /// Cookie consent and CEP opt-in default to true, while EULA and tunneling default to
        /// false.
        /// </summary>
        public const bool P_D_THEME_ENABLE_COOKIECONSENT = true;

        public const string P_E_THEME_ENABLE_EULA = "EULA";
        public const bool P_D_THEME_ENABLE_EULA = false;

        public const string P_E_THEME_ENABLE_CEPOPTIN = "CEPOptIn";
        public const bool P_D_THEME_ENABLE_CEPOPTIN = true;

        /// <summary>
        /// The MFA provider and identity provider defaults are 0; this class declares no matching
        /// P_E_ attribute names for them.
        /// </summary>
        public const int P_D_THEME_MFA_PROVIDER = 0;
        public const int P_D_THEME_IDPROVIDER = 0;

        public const string P_E_THEME_ALLOW_TUNNELING = "AllowTunneling";
        public const bool P_D_THEME_ALLOW_TUNNELING = false;


        // Constants to replace in list files string
        // Site name
        public const string P_D_LB_THEMES_VAR_SITENAME = "%SITE%";
        // Theme name
        public const string P_D_LB_THEMES_VAR_THEMENAME = "%THEME%";

        // Themes configuration entities names

        // Themes list entity
        public const string P_K_THEMELIST = "Theme";

        // Path to backgroung images in web folder
        public const string P_K_BACKGROUND_IMAGES_PATH = "BackgroundImagesPath";

        // Theme has customized images attachment
        public const string P_E_HAS_CUSTOM_IMAGES = "CustomImages";

        // CustomImagesHash
        public const string P_E_CUSTOM_IMAGES_HASH = "CustomImagesHash";
        public const uint P_D_CUSTOM_IMAGES_HASH = 0;

        // Result
        public const string P_E_EA_THEME = "theme";

    }
}
