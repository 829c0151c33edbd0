/*
 * Holds the names and default values of an optimization settings store: section names, entry
 * names, numeric codes and bit masks for each category of optimization. Each category has a
 * section name (P_K_) and entry names (P_E_), and most entries are paired with a default (P_D_),
 * usually picked from that entry's value codes (P_V_). Many defaults come in two forms, RDSH and
 * VDI, which differ only where a flag or list item is added or dropped. Lists are single strings
 * of items, each followed by P_S_OPT. Every member is a compile-time constant, so the class holds
 * no state and needs no particular call order.
 */
using System;

namespace RASAdminEngine.Core.CppConstants
{
    /// <summary>
    /// Static and constant-only: a change to a value here reaches other assemblies only after they
    /// are recompiled, because C# copies const values into the code that uses them.
    /// </summary>
    public static class OptimizationConsts
    {
        public const string OPTIMIZATIONCONSTS_H = "";
        public const string P_K_OPTIMIZATION = "Optimization";
        public const string P_E_OPT_TYPE = "OptimizationType";
        /// <summary>
        /// P_D_OPT_TYPE is tied to this code, so renumbering it also changes the default type.
        /// </summary>
        public const int P_V_OPT_AUTO = 0;
        public const int P_D_OPT_TYPE = P_V_OPT_AUTO;
        public const string P_E_USEDEFAULTOPTSETTINGS = "UseDefOptSett";
        /// <summary>
        /// The entry defaults to true, while P_D_OPT_ENABLE below defaults to false.
        /// </summary>
        public const bool P_D_USEDEFAULTOPTSETTINGS = true;
        public const string P_E_OPT_ENABLE = "Enable";
        public const bool P_D_OPT_ENABLE = false;
        public const string P_E_OPT_FORCE = "ForceUpdate";
        /// <summary>
        /// ForceUpdate is an int whose default is 0, not a bool like the Enable entry, so it is
        /// stored as a number.
        /// </summary>
        public const int P_D_OPT_FORCE = 0;
        public const string P_K_OPT_CUSTOMSCRIPT = "CustomScript";
        public const string P_K_EMPTY = "Empty";
        /// <summary>
        /// Category flags take one bit each, from 0x1 up to 0x400, so a single uint entry
        /// ("Categories") can hold any combination, and a category is tested with a bitwise AND.
        /// </summary>
        public const uint OPT_CAT_UWPAPPS = 0x00000001;
        public const uint OPT_CAT_WINDEFENDERATP = 0x00000002;
        public const uint OPT_CAT_WINCOMPONENTS = 0x00000004;
        public const uint OPT_CAT_WINSERVICES = 0x00000008;
        public const uint OPT_CAT_WINSCHDEULEDTASKS = 0x00000010;
        public const uint OPT_CAT_WINADVOPTIONS = 0x00000020;
        public const uint OPT_CAT_NETPERFORMANCE = 0x00000040;
        public const uint OPT_CAT_REGISTRY = 0x00000080;
        public const uint OPT_CAT_DISKCLEANUP = 0x00000100;
        public const uint OPT_CAT_CUSTOMSCRIPT = 0x00000200;
        public const uint OPT_CAT_VISUALEFFECTS = 0x00000400;
        public const string P_E_OPT_CAT = "Categories";
        /// <summary>
        /// RDSH default categories: every bit except UWPAPPS (0x1) and CUSTOMSCRIPT (0x200), so
        /// 0x2+0x4+0x8+0x10+0x20+0x40+0x80+0x100+0x400 = 0x5FE.
        /// </summary>
        public const uint P_D_OPT_RDSH_CAT = OPT_CAT_WINDEFENDERATP | OPT_CAT_WINCOMPONENTS |
                                    OPT_CAT_WINSERVICES | OPT_CAT_WINSCHDEULEDTASKS | OPT_CAT_WINADVOPTIONS |
                                    OPT_CAT_NETPERFORMANCE | OPT_CAT_REGISTRY | OPT_CAT_DISKCLEANUP |
                                    OPT_CAT_VISUALEFFECTS;
        /// <summary>
        /// VDI default categories add UWPAPPS to the RDSH set, giving 0x5FF. CUSTOMSCRIPT (0x200)
        /// is off by default in both.
        /// </summary>
        public const uint P_D_OPT_VDI_CAT = OPT_CAT_UWPAPPS | OPT_CAT_WINDEFENDERATP | OPT_CAT_WINCOMPONENTS |
                                  OPT_CAT_WINSERVICES | OPT_CAT_WINSCHDEULEDTASKS | OPT_CAT_WINADVOPTIONS |
                                  OPT_CAT_NETPERFORMANCE | OPT_CAT_REGISTRY | OPT_CAT_DISKCLEANUP |
                                  OPT_CAT_VISUALEFFECTS;
        /// <summary>
        /// Disk cleanup flags use five bits, 0x01 to 0x10, and are combined in the single
        /// "DiskCleanup" entry.
        /// </summary>
        public const uint OPT_DISKCLEANUP_WINSXSFOLDER = 0x01;
        public const uint OPT_DISKCLEANUP_SYSFILES = 0x02;
        public const uint OPT_DISKCLEANUP_TEMPFILESLOGS = 0x04;
        public const uint OPT_DISKCLEANUP_ONEDRIVE = 0x08;
        public const uint OPT_DISKCLEANUP_USERPROFILES = 0x10;
        public const string P_E_OPT_DISKCLEANUP = "DiskCleanup";
        /// <summary>
        /// Both RDSH and VDI default to the temp-files-and-logs bit alone (0x04), so their disk
        /// cleanup defaults are equal.
        /// </summary>
        public const uint P_V_OPT_RDSH_DISKCLEANUP = OPT_DISKCLEANUP_TEMPFILESLOGS;
        public const uint P_V_OPT_VDI_DISKCLEANUP = OPT_DISKCLEANUP_TEMPFILESLOGS;
        /// <summary>
        /// The section name and the P_E_OPT_WINADVOPTIONS entry name share the same text, so one
        /// "WinAdvOptions" string is both a section and an entry inside it.
        /// </summary>
        public const string P_K_OPT_WINADVOPTIONS = "WinAdvOptions";
        /// <summary>
        /// Ten single-bit flags, 0x1 to 0x200, combined into one mask value.
        /// </summary>
        public const uint OPT_WINADVOPTIONS_TILES = 0x1;
        public const uint OPT_WINADVOPTIONS_CORTANA = 0x2;
        public const uint OPT_WINADVOPTIONS_MSCONEXP = 0x4;
        public const uint OPT_WINADVOPTIONS_WINTIPS = 0x8;
        public const uint OPT_WINADVOPTIONS_COMMPROGRAMGROUPS = 0x10;
        public const uint OPT_WINADVOPTIONS_PARTIALSTARTMENU = 0x20;
        public const uint OPT_WINADVOPTIONS_HIBERNATE = 0x40;
        public const uint OPT_WINADVOPTIONS_TELECOLLECTION = 0x80;
        public const uint OPT_WINADVOPTIONS_SYSRESTORE = 0x100;
        public const uint OPT_WINADVOPTIONS_ADDITIONALERRORREPORT = 0x200;
        public const string P_E_OPT_WINADVOPTIONS = "WinAdvOptions";
        /// <summary>
        /// The RDSH default sets every advanced option except COMMPROGRAMGROUPS (0x10) and
        /// PARTIALSTARTMENU (0x20): 0x1+0x2+0x4+0x8+0x40+0x80+0x100+0x200 = 0x3CF.
        /// </summary>
        public const uint P_V_OPT_RDSH_WINADVOPTIONS = OPT_WINADVOPTIONS_ADDITIONALERRORREPORT | OPT_WINADVOPTIONS_CORTANA
            | OPT_WINADVOPTIONS_MSCONEXP | OPT_WINADVOPTIONS_HIBERNATE | OPT_WINADVOPTIONS_TELECOLLECTION
            | OPT_WINADVOPTIONS_TILES | OPT_WINADVOPTIONS_WINTIPS
            | OPT_WINADVOPTIONS_SYSRESTORE;
        /// <summary>
        /// The VDI default names the same flags as RDSH, so it is also 0x3CF. A change to one set
        /// does not carry over to the other.
        /// </summary>
        public const uint P_V_OPT_VDI_WINADVOPTIONS = OPT_WINADVOPTIONS_ADDITIONALERRORREPORT | OPT_WINADVOPTIONS_CORTANA
            | OPT_WINADVOPTIONS_MSCONEXP | OPT_WINADVOPTIONS_HIBERNATE | OPT_WINADVOPTIONS_TELECOLLECTION
            | OPT_WINADVOPTIONS_TILES | OPT_WINADVOPTIONS_WINTIPS
            | OPT_WINADVOPTIONS_SYSRESTORE;
        public const string P_E_OPT_PARTIALSTARTMENULAYOUT = "PartialStartMenuLayout";
        public const string P_D_OPT_PARTIALSTARTMENULAYOUT = "";
        public const string P_E_OPT_STARTLAYOUTCONTENT = "StartLayoutContent";
        public const string P_D_OPT_STARTLAYOUTCONTENT = "";
        public const string P_K_OPT_NETPERFORM = "NetPerform";
        /// <summary>
        /// Network performance flags fill the low byte, bits 0x01 to 0x80.
        /// </summary>
        public const uint OPT_NETPERFORM_FILEINFOCACHEMAX = 0x01;
        public const uint OPT_NETPERFORM_DIRCACHEMAX = 0x02;
        public const uint OPT_NETPERFORM_FNFCACHEMAX = 0x04;
        public const uint OPT_NETPERFORM_DORMANTFILELIMIT = 0x08;
        public const uint OPT_NETPERFORM_TCPIPTASKOFFLOAD = 0x10;
        public const uint OPT_NETPERFORM_DISABLEIPV6COMP = 0x20;
        public const uint OPT_NETPERFORM_DISABLEIPV6TOIPV4 = 0x40;
        public const uint OPT_NETPERFORM_DISABLEISATAPIPV6 = 0x80;
        public const string P_E_OPT_NETPERFORMANCE = "NetPerformance";
        /// <summary>
        /// The RDSH default ORs all eight network flags together, giving 0xFF.
        /// </summary>
        public const uint P_V_OPT_RDSH_NETPERFORMANCE = OPT_NETPERFORM_FILEINFOCACHEMAX | OPT_NETPERFORM_DIRCACHEMAX
            | OPT_NETPERFORM_FNFCACHEMAX | OPT_NETPERFORM_DORMANTFILELIMIT | OPT_NETPERFORM_TCPIPTASKOFFLOAD
            | OPT_NETPERFORM_DISABLEIPV6COMP | OPT_NETPERFORM_DISABLEIPV6TOIPV4 | OPT_NETPERFORM_DISABLEISATAPIPV6;
        /// <summary>
        /// The VDI default is also all eight flags, 0xFF.
        /// </summary>
        public const uint P_V_OPT_VDI_NETPERFORMANCE = OPT_NETPERFORM_FILEINFOCACHEMAX | OPT_NETPERFORM_DIRCACHEMAX
            | OPT_NETPERFORM_FNFCACHEMAX | OPT_NETPERFORM_DORMANTFILELIMIT | OPT_NETPERFORM_TCPIPTASKOFFLOAD
            | OPT_NETPERFORM_DISABLEIPV6COMP | OPT_NETPERFORM_DISABLEIPV6TOIPV4 | OPT_NETPERFORM_DISABLEISATAPIPV6;
        /// <summary>
        /// Each cache-size entry has separate VDI and RDSH defaults. For the file info cache the
        /// RDSH value is 32 times the VDI value (32768 vs 1024).
        /// </summary>
        public const string P_E_OPT_FILEINFOCACHEMAX = "FileInfoCacheMax";
        public const int P_D_OPT_VDI_FILEINFOCACHEMAX = 1024; // 1024 KB
        public const int P_D_OPT_RDSH_FILEINFOCACHEMAX = 32768; // 32 MB
        public const string P_E_OPT_DIRCACHEMAX = "DirCacheMax";
        public const int P_D_OPT_VDI_DIRCACHEMAX = 1024; // 1024 KB
        public const int P_D_OPT_RDSH_DIRCACHEMAX = 4096; // 4 MB
        public const string P_E_OPT_FNFCACHEMAX = "FNFCacheMax";
        public const int P_D_OPT_VDI_FNFCACHEMAX = 2048; // 2048 KB
        public const int P_D_OPT_RDSH_FNFCACHEMAX = 32768; // 32 MB
        /// <summary>
        /// The dormant file limit has one default shared by RDSH and VDI, unlike the cache sizes
        /// above.
        /// </summary>
        public const string P_E_OPT_DORMANTFILELIMIT = "DormantFileLimit";
        public const int P_D_OPT_DORMANTFILELIMIT = 256; // 256 files

        /// <summary>
        /// Section for the WinDefATP settings. Both of its boolean switches below default to false.
        /// </summary>
        public const string P_K_OPT_WINDEFATP = "WinDefATP";
        public const string P_E_OPT_WINDEFATP_TURNOFFON = "WinDefATPTurnOffOn";
        public const bool P_D_OPT_WINDEFATP_TURNOFFON = false;
        public const string P_E_OPT_WINDEFATP_DISABLEREALTIMEPROTECTION = "DisableRealTimeProtection";
        public const bool P_D_OPT_WINDEFATP_DISABLEREALTIMEPROTECTION = false;
        /// <summary>
        /// Separator joining the items of every list-valued default in this class. Each list writes
        /// it after every item, including the last, so the joined strings end in a comma, and a
        /// split leaves an empty final piece that readers must drop.
        /// </summary>
        public const string P_S_OPT = ",";
        public const string P_E_OPT_WINDEFATP_EXCLUDEFOLDERS = "ExcludeFolders";
        /// <summary>
        /// Default exclusion list of file paths joined with P_S_OPT. Each path starts with the
        /// unexpanded %Programfiles% variable, so it must be expanded before any file-system use.
        /// </summary>
        public const string P_D_FSLOGIX_EXCLUDEFILEFOLDERS = "%Programfiles%\\FSLogix\\Apps\\frxdrv.sys" +
            P_S_OPT + "%Programfiles%\\FSLogix\\Apps\\frxdrvvt.sys" +
            P_S_OPT + "%Programfiles%\\FSLogix\\Apps\\frxdrvvt.sys" +
            P_S_OPT + "%Programfiles%\\FSLogix\\Apps\\frxccd.sys" +
            P_S_OPT;

        public const string P_K_OPT_VISUALEFFECTS = "VisualEffects";
        /// <summary>
        /// Seventeen visual-effect flags, one bit each from 0x01 to 0x10000, so all of them
        /// together make 0x1FFFF.
        /// </summary>
        public const uint OPT_VISUALEFFECTS_ANIMATECONTROLSELEMENTS = 0x01;
        public const uint OPT_VISUALEFFECTS_ANIMATEMINIMIZEMAXIMIZE = 0x02;
        public const uint OPT_VISUALEFFECTS_ANIMATETASKBAR = 0x04;
        public const uint OPT_VISUALEFFECTS_ENABLEPEEK = 0x08;
        public const uint OPT_VISUALEFFECTS_FADESLIDEMENUS = 0x10;
        public const uint OPT_VISUALEFFECTS_FADESLIDETOOLTIPS = 0x20;
        public const uint OPT_VISUALEFFECTS_FADEOUTMENUITEMS = 0x40;
        public const uint OPT_VISUALEFFECTS_SAVETASKBARTHUMBNAIL = 0x80;
        public const uint OPT_VISUALEFFECTS_SHOWSHADOWUNDERMOUSE = 0x100;
        public const uint OPT_VISUALEFFECTS_SHOWSHADOWUNDERWINDOWS = 0x200;
        public const uint OPT_VISUALEFFECTS_SHOWTHUMBNAILSINSTEADICONS = 0x400;
        public const uint OPT_VISUALEFFECTS_SHOWTRANSLUCENTSELRECT = 0x800;
        public const uint OPT_VISUALEFFECTS_SHOWWINCONTENTSDRAGGING = 0x1000;
        public const uint OPT_VISUALEFFECTS_SLIDEOPENCOMBOBOXES = 0x2000;
        public const uint OPT_VISUALEFFECTS_SMOOTHEDGESSCREENFONTS = 0x4000;
        public const uint OPT_VISUALEFFECTS_SMOOTHSCROLLLISTBOXES = 0x8000;
        public const uint OPT_VISUALEFFECTS_USEDROPSHADOWSICONLABELS = 0x10000;
        public const string P_E_OPT_VISUALEFFECTS = "VisualEffectsCustom";
        /// <summary>
        /// The Windows preset is every effect except SAVETASKBARTHUMBNAIL (0x80) and
        /// SHOWSHADOWUNDERMOUSE (0x100): 0x1FFFF minus 0x180 = 0x1FE7F.
        /// </summary>
        public const uint P_V_OPT_VISUALEFFECTS_WINDOWS = OPT_VISUALEFFECTS_ANIMATECONTROLSELEMENTS | OPT_VISUALEFFECTS_ANIMATEMINIMIZEMAXIMIZE |
            OPT_VISUALEFFECTS_ANIMATETASKBAR | OPT_VISUALEFFECTS_ENABLEPEEK | OPT_VISUALEFFECTS_FADEOUTMENUITEMS |
            OPT_VISUALEFFECTS_FADESLIDEMENUS | OPT_VISUALEFFECTS_FADESLIDETOOLTIPS |
            OPT_VISUALEFFECTS_SHOWSHADOWUNDERWINDOWS | OPT_VISUALEFFECTS_SHOWTHUMBNAILSINSTEADICONS |
            OPT_VISUALEFFECTS_SHOWTRANSLUCENTSELRECT | OPT_VISUALEFFECTS_SHOWWINCONTENTSDRAGGING |
            OPT_VISUALEFFECTS_SLIDEOPENCOMBOBOXES |
            OPT_VISUALEFFECTS_SMOOTHEDGESSCREENFONTS | OPT_VISUALEFFECTS_SMOOTHSCROLLLISTBOXES |
            OPT_VISUALEFFECTS_USEDROPSHADOWSICONLABELS;
        /// <summary>
        /// The best-appearance preset adds back the two bits left out of the Windows preset, so it
        /// equals all seventeen flags, 0x1FFFF.
        /// </summary>
        public const uint P_V_OPT_VISUALEFFECTS_BESTAPPEAR = OPT_VISUALEFFECTS_SAVETASKBARTHUMBNAIL |
            OPT_VISUALEFFECTS_SHOWSHADOWUNDERMOUSE | P_V_OPT_VISUALEFFECTS_WINDOWS;
        /// <summary>
        /// The best-performance preset is an empty mask (no effects) and is declared as int, not
        /// uint like the other masks, so comparing it with a uint mask promotes both sides to long.
        /// </summary>
        public const int P_V_OPT_VISUALEFFECTS_BESTPERF = 0x0;
        /// <summary>
        /// The default custom mask turns on only SMOOTHEDGESSCREENFONTS (0x4000).
        /// </summary>
        public const uint P_D_OPT_VISUALEFFECTS = OPT_VISUALEFFECTS_SMOOTHEDGESSCREENFONTS;
        public const string P_E_VISUALEFFECTS_TYPE = "VisualEffectsType";
        /// <summary>
        /// The visual-effect type codes 0 to 2 match the three preset masks above. Code 3 (custom)
        /// uses the mask stored in "VisualEffectsCustom" instead.
        /// </summary>
        public const int P_V_VISUALEFFECTS_WINDOWS = 0;
        public const int P_V_VISUALEFFECTS_BESTAPPEAR = 1;
        public const int P_V_VISUALEFFECTS_BESTPERF = 2;
        public const int P_V_VISUALEFFECTS_CUSTOM = 3;
        /// <summary>
        /// The default type is custom (3), so with defaults the effective mask is
        /// P_D_OPT_VISUALEFFECTS, 0x4000.
        /// </summary>
        public const int P_D_VISUALEFFECTS_TYPE = P_V_VISUALEFFECTS_CUSTOM;

        /// <summary>
        /// UWP apps section. "Opts" holds the options, and "RemoveType" chooses which of the two
        /// package lists applies.
        /// </summary>
        public const string P_K_OPT_UWPAPPS = "UWPApps";
        public const string P_E_OPT_OPTS = "Opts";
        public const string P_E_OPT_ALLEXCEPT = "AllExcept";
        public const string P_D_OPT_RDSH_ALLEXCEPT = "";
        /// <summary>
        /// The VDI exception list holds one package name plus the trailing separator. The RDSH
        /// exception and package lists are both empty.
        /// </summary>
        public const string P_D_OPT_VDI_ALLEXCEPT = "Microsoft.WindowsStore" + P_S_OPT;
        public const string P_E_OPT_FOLLOWINGPKGS = "FollowingPkgs";
        public const string P_D_OPT_RDSH_FOLLOWINGPKGS = "";
        /// <summary>
        /// The VDI list of named packages, one per line, each followed by P_S_OPT. It is read when
        /// the remove type is FOLLOWINGPKGS (1).
        /// </summary>
        public const string P_D_OPT_VDI_FOLLOWINGPKGS = "Microsoft.3DBuilder" + P_S_OPT +
            "Microsoft.BingWeather" + P_S_OPT +
            "Microsoft.DesktopAppInstaller" + P_S_OPT +
            "Microsoft.GetHelp" + P_S_OPT +
            "Microsoft.Getstarted" + P_S_OPT +
            "Microsoft.HEIFImageExtension" + P_S_OPT +
            "Microsoft.MSPaint" + P_S_OPT +
            "Microsoft.Messaging" + P_S_OPT +
            "Microsoft.Microsoft3DViewer" + P_S_OPT +
            "Microsoft.MicrosoftOfficeHub" + P_S_OPT +
            "Microsoft.MicrosoftSolitaireCollection" + P_S_OPT +
            "Microsoft.MicrosoftStickyNotes" + P_S_OPT +
            "Microsoft.MixedReality.Portal" + P_S_OPT +
            "Microsoft.Office.OneNote" + P_S_OPT +
            "Microsoft.OneConnect" + P_S_OPT +
            "Microsoft.People" + P_S_OPT +
            "Microsoft.Print3D" + P_S_OPT +
            "Microsoft.ScreenSketch" + P_S_OPT +
            "Microsoft.SkypeApp" + P_S_OPT +
            "Microsoft.StorePurchaseApp" + P_S_OPT +
            "Microsoft.VP9VideoExtensions" + P_S_OPT +
            "Microsoft.Wallet" + P_S_OPT +
            "Microsoft.WebMediaExtensions" + P_S_OPT +
            "Microsoft.WebpImageExtension" + P_S_OPT +
            "Microsoft.Windows.Photos" + P_S_OPT +
            "Microsoft.WindowsAlarms" + P_S_OPT +
            "Microsoft.WindowsCalculator" + P_S_OPT +
            "Microsoft.WindowsCamera" + P_S_OPT +
            "Microsoft.WindowsFeedbackHub" + P_S_OPT +
            "Microsoft.WindowsMaps" + P_S_OPT +
            "Microsoft.WindowsSoundRecorder" + P_S_OPT +
            "Microsoft.Xbox.TCUI" + P_S_OPT +
            "Microsoft.XboxApp" + P_S_OPT +
            "Microsoft.XboxGameOverlay" + P_S_OPT +
            "Microsoft.XboxGamingOverlay" + P_S_OPT +
            "Microsoft.XboxIdentityProvider" + P_S_OPT +
            "Microsoft.XboxSpeechToTextOverlay" + P_S_OPT +
            "Microsoft.YourPhone" + P_S_OPT +
            "Microsoft.ZuneMusic" + P_S_OPT +
            "Microsoft.ZuneVideo" + P_S_OPT +
            "Microsoft.windowscommunicationsapps" + P_S_OPT;
        /// <summary>
        /// Remove type 0 uses the AllExcept list and 1 uses the FollowingPkgs list. The default is
        /// 0.
        /// </summary>
        public const string P_E_OPT_REMOVETYPE = "RemoveType";
        public const int P_V_OPT_REMOVETYPE_ALLEXCEPT = 0;
        public const int P_V_OPT_REMOVETYPE_FOLLOWINGPKGS = 1;
        public const int P_D_OPT_REMOVETYPE = P_V_OPT_REMOVETYPE_ALLEXCEPT;

        public const string P_K_OPT_WINCOMPS = "WinComponents";
        public const string P_K_OPT_WINSERV = "WinServices";
        /// <summary>
        /// Custom option entries are numbered through P_E_OPT_CUSTOM below.
        /// </summary>
        public const string P_E_OPT_CUSTOMOPTS = "CustomOpts";
        /// <summary>
        /// Holds a printf-style %d placeholder. C# string.Format does not fill %d, so getting a
        /// numbered entry name needs %d replaced with the index, for example "Custom_0".
        /// </summary>
        public const string P_E_OPT_CUSTOM = "Custom_%d";
        public const string P_E_OPT_DISPLAYNAME = "DisplayName";
        public const string P_D_OPT_DISPLAYNAME = "";
        public const string P_E_OPT_NAME = "Name";
        public const string P_D_OPT_NAME = "";
        public const string P_E_OPT_ALIASES = "Aliases";
        public const string P_D_OPT_ALIASES = "";
        /// <summary>
        /// The VDI Windows components default is the RDSH list below plus "WCF-Services45".
        /// Otherwise the two lists are identical.
        /// </summary>
        public const string P_D_OPT_VDI_WINCOMPS = "MSRDC-Infrastructure" + P_S_OPT +
        "MediaPlayback" + P_S_OPT +
        "WindowsMediaPlayer" + P_S_OPT +
        "Printing-XPSServices-Features" + P_S_OPT +
        "SMB1Protocol" + P_S_OPT +
        "SearchEngine-Client-Package" + P_S_OPT +
        "WCF-Services45" + P_S_OPT +
        "Xps-Foundation-Xps-Viewer" + P_S_OPT;

        public const string P_D_OPT_RDSH_WINCOMPS = "MSRDC-Infrastructure" + P_S_OPT +
        "MediaPlayback" + P_S_OPT +
        "WindowsMediaPlayer" + P_S_OPT +
        "Printing-XPSServices-Features" + P_S_OPT +
        "SMB1Protocol" + P_S_OPT +
        "SearchEngine-Client-Package" + P_S_OPT +
        "Xps-Foundation-Xps-Viewer" + P_S_OPT;

        /// <summary>
        /// The VDI service list is a superset of the RDSH list below: every RDSH service appears
        /// here, plus further services such as BDESVC, defragsvc and wuauserv.
        /// </summary>
        public const string P_D_OPT_VDI_WINSERV = "AJRouter" + P_S_OPT +
        "ALG" + P_S_OPT +
        "BDESVC" + P_S_OPT +
        "BTAGService" + P_S_OPT +
        "BthAvctpSvc" + P_S_OPT +
        "CscService" + P_S_OPT +
        "DOT3SVC" + P_S_OPT +
        "DPS" + P_S_OPT +
        "DiagTrack" + P_S_OPT +
        "DusmSvc" + P_S_OPT +
        "EFS" + P_S_OPT +
        "FDResPub" + P_S_OPT +
        "Fax" + P_S_OPT +
        "MapsBroker" + P_S_OPT +
        "PeerDistSvc" + P_S_OPT +
        "RDXService" + P_S_OPT +
        "SSDPSRV" + P_S_OPT +
        "SensrSvc" + P_S_OPT +
        "SharedAccess" + P_S_OPT +
        "ShellHWDetection" + P_S_OPT +
        "StorSvc" + P_S_OPT +
        "Sysmain" + P_S_OPT +
        "Superfetch" + P_S_OPT +
        "TabletInputService" + P_S_OPT +
        "TapiSrv" + P_S_OPT +
        "Themes" + P_S_OPT +
        "UI0Detect" + P_S_OPT +
        "VacSvc" + P_S_OPT +
        "WMPNetworkSvc" + P_S_OPT +
        "WbioSrvc" + P_S_OPT +
        "WdiSystemHost" + P_S_OPT +
        "WerSvc" + P_S_OPT +
        "WlanSvc" + P_S_OPT +
        "WpcMonSvc" + P_S_OPT +
        "WwanSvc" + P_S_OPT +
        "XblAuthManager" + P_S_OPT +
        "XblGameSave" + P_S_OPT +
        "XboxGipSvc" + P_S_OPT +
        "XboxNetApiSvc" + P_S_OPT +
        "bthserv" + P_S_OPT +
        "defragsvc" + P_S_OPT +
        "fdPHost" + P_S_OPT +
        "fhsvc" + P_S_OPT +
        "icssvc" + P_S_OPT +
        "irmon" + P_S_OPT +
        "lfsvc" + P_S_OPT +
        "upnphost" + P_S_OPT +
        "wbengine" + P_S_OPT +
        "wcncsvc" + P_S_OPT +
        "wisvc" + P_S_OPT +
        "wlidsvc" + P_S_OPT +
        "wuauserv" + P_S_OPT;

        /// <summary>
        /// The RDSH service list contains only names that also appear in the VDI list above.
        /// </summary>
        public const string P_D_OPT_RDSH_WINSERV = "AJRouter" + P_S_OPT +
        "ALG" + P_S_OPT +
        "BTAGService" + P_S_OPT +
        "BthAvctpSvc" + P_S_OPT +
        "CscService" + P_S_OPT +
        "DOT3SVC" + P_S_OPT +
        "DPS" + P_S_OPT +
        "DiagTrack" + P_S_OPT +
        "EFS" + P_S_OPT +
        "FDResPub" + P_S_OPT +
        "MapsBroker" + P_S_OPT +
        "SSDPSRV" + P_S_OPT +
        "SensrSvc" + P_S_OPT +
        "SharedAccess" + P_S_OPT +
        "ShellHWDetection" + P_S_OPT +
        "StorSvc" + P_S_OPT +
        "Sysmain" + P_S_OPT +
        "Superfetch" + P_S_OPT +
        "TabletInputService" + P_S_OPT +
        "TapiSrv" + P_S_OPT +
        "Themes" + P_S_OPT +
        "WMPNetworkSvc" + P_S_OPT +
        "WbioSrvc" + P_S_OPT +
        "WdiSystemHost" + P_S_OPT +
        "WerSvc" + P_S_OPT +
        "bthserv" + P_S_OPT +
        "fdPHost" + P_S_OPT +
        "lfsvc" + P_S_OPT +
        "upnphost" + P_S_OPT +
        "wbengine" + P_S_OPT +
        "wisvc" + P_S_OPT +
        "wlidsvc" + P_S_OPT;

        /// <summary>
        /// Scheduled-task entries have a Type code, with folder 0 as the default and task 1, and a
        /// Path.
        /// </summary>
        public const string P_K_OPT_WINSCHEDTASKS = "WinSchedTasks";
        public const string P_E_OPT_SCHEDTASK_TYPE = "Type";
        public const int P_V_OPT_SCHEDTASK_TYPE_FOLDER = 0;
        public const int P_V_OPT_SCHEDTASK_TYPE_TASK = 1;
        public const int P_D_OPT_SCHEDTASK_TYPE = P_V_OPT_SCHEDTASK_TYPE_FOLDER;
        public const string P_E_OPT_SCHEDTASK_CUSTOM = "Custom";
        public const bool P_D_OPT_SCHEDTASK_CUSTOM = false;
        public const string P_E_OPT_PATH = "Path";
        public const string P_D_OPT_PATH = "";

        /// <summary>
        /// Registry optimization entries are described by an action code, a hive code, a value type
        /// code, and a string or DWORD value.
        /// </summary>
        public const string P_K_OPT_REGISTRY = "Registry";
        public const string P_E_OPT_REG_ACTION = "Action";
        /// <summary>
        /// Action codes run 0 to 2, and the default action is add (0).
        /// </summary>
        public const int P_V_OPT_REG_ACTION_ADD = 0;
        public const int P_V_OPT_REG_ACTION_MODIFY = 1;
        public const int P_V_OPT_REG_ACTION_DELETE = 2;
        public const int P_D_OPT_REG_ACTION = P_V_OPT_REG_ACTION_ADD;
        public const string P_E_OPT_REG_HIVE = "Hive";
        /// <summary>
        /// Hive codes 0 to 3. The default is 0, HKEY_CURRENT_CONFIG. Each code has a matching text
        /// name in the HKEY_*_STR constants further down.
        /// </summary>
        public const int P_V_OPT_REG_HIVE_CURRENTCONFIG = 0;
        public const int P_V_OPT_REG_HIVE_USERS = 1;
        public const int P_V_OPT_REG_HIVE_LOCALMACHINE = 2;
        public const int P_V_OPT_REG_HIVE_CLASSESROOT = 3;
        public const int P_D_OPT_REG_HIVE = P_V_OPT_REG_HIVE_CURRENTCONFIG;
        public const string P_E_OPT_REG_TYPE = "RegType";
        /// <summary>
        /// Value type codes 0 to 4. The default is DWORD (1), whose default value is 0. Each code
        /// has a matching REG_*_STR name below.
        /// </summary>
        public const int P_V_OPT_REG_TYPE_SZ = 0;
        public const int P_V_OPT_REG_TYPE_DWORD = 1;
        public const int P_V_OPT_REG_TYPE_QWORD = 2;
        public const int P_V_OPT_REG_TYPE_MULTISZ = 3;
        public const int P_V_OPT_REG_TYPE_EXPANDSZ = 4;
        public const int P_D_OPT_REG_TYPE = P_V_OPT_REG_TYPE_DWORD;
        public const string P_E_OPT_REG_STRVALUE = "StrValue";
        public const string P_D_OPT_REG_STRVALUE = "";
        public const string P_E_OPT_REG_DWORDVALUE = "DWORDValue";
        public const int P_D_OPT_REG_DWORDVALUE = 0;
        /// <summary>
        /// Text names for the registry value types. They are linked to the numeric codes above only
        /// by their matching names, not by any table in this class.
        /// </summary>
        public const string REG_SZ_STR = "REG_SZ";
        public const string REG_DWORD_STR = "REG_DWORD";
        public const string REG_QWORD_STR = "REG_QWORD";
        public const string REG_MULTI_SZ_STR = "REG_MULTI_SZ";
        public const string REG_EXPAND_SZ_STR = "REG_EXPAND_SZ";
        /// <summary>
        /// Text names for the hives, matching the four hive codes by name.
        /// </summary>
        public const string HKEY_CURRENT_CONFIG_STR = "HKEY_CURRENT_CONFIG";
        public const string HKEY_USERS_STR = "HKEY_USERS";
        public const string HKEY_LOCAL_MACHINE_STR = "HKEY_LOCAL_MACHINE";
        public const string HKEY_CLASSES_ROOT_STR = "HKEY_CLASSES_ROOT";
        /// <summary>
        /// Key names for the fields of an option description, including its per-mode RDSH and VDI
        /// entries.
        /// </summary>
        public const string NAME_KEY = "Name";
        public const string DISPLAYNAME_KEY = "DisplayName";
        public const string DESCRIPTION_KEY = "Description";
        public const string ALIASES_KEY = "Aliases";
        public const string RDSH_KEY = "RDSH";
        public const string VDI_KEY = "VDI";
        public const string REMOVETYPE_KEY = "RemoveType";
        /// <summary>
        /// Three distinct codes, 0 to 2, kept apart from the other value groups in this class.
        /// </summary>
        public const int RDSHVDI_VALUE_AVAILDISABLE = 0;
        public const int RDSHVDI_VALUE_AVAILENABLE = 1;
        public const int RDSHVDI_VALUE_NOTAVAIL = 2;

    }
}
