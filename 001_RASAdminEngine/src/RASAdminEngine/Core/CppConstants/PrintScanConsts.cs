/*
 * Holds compile-time constants for printing and scanning settings. The groups are registry value
 * names (trailing comments give the type, usually a DWORD 0/1 flag or REG_SZ), the defaults placed
 * next to them, the %-tokens that rename patterns are built from, length limits and JSON property
 * names. Nothing here reads or writes anything. Every member is const, so C# copies the value into
 * each caller when that caller is built. An edit reaches another assembly only after that assembly
 * is rebuilt.
 */
namespace RASAdminEngine.Core.CppConstants
{
    /// <summary>
    /// Constants used for register values
    /// </summary>
    public static class PrintScanConsts
    {
        /// <summary>
        /// Each name is followed by its default. The stored value is a DWORD limited to 0 or 1, but
        /// the default here is typed bool, so callers must convert between the two.
        /// </summary>
        public const string P_E_USEDEFAULTPRINTERSETTINGS = "UseDefPrintSett"; // DWORD 0/1
        public const bool   P_D_USEDEFAULTPRINTERSETTINGS = true;

        public const string P_E_LB_PRINTINGENABLED = "PrintingEnabled"; // DWORD 0/1
        public const bool   P_D_LB_PRINTINGENABLED = true;

        /// <summary>
        /// WIA is the one flag in this opening group whose default is false. Printing, scanning and
        /// the file-system cache all default to true.
        /// </summary>
        public const string P_E_LB_WIAENABLED = "WiaEnabled";			// DWORD 0/1
        public const bool   P_D_LB_WIAENABLED = false;

        public const string P_E_LB_SCANNINGENABLED = "ScanningEnabled"; // DWORD 0/1
        public const bool   P_D_LB_SCANNINGENABLED = true;

        public const string P_E_LB_RDP_FS_CACHE_ENABLED        = "RdpFsCacheEnabled";        // DWORD 0/1
        public const bool   P_D_LB_RDP_FS_CACHE_ENABLED        = true;

        /// <summary>
        /// The four %-wrapped tokens are the pieces both default rename patterns below are built
        /// from. The angle-bracket entries are whole literal strings, not tokens.
        /// </summary>
        public const string P_D_LB_UP_VAR_DEFAULT       = "<DEFAULT>";
        public const string P_D_LB_UP_VAR_PRINTERNAME   = "%PRINTERNAME%";
        public const string P_D_LB_UP_VAR_USERNAME      = "%USERNAME%";
        public const string P_D_LB_UP_VAR_CLIENTNAME    = "%CLIENTNAME%";
        public const string P_D_LB_UP_VAR_SESSIONID     = "%SESSIONID%";
        /// <summary>
        /// These bracketed names are plain literals. Unlike the %-tokens, they contain no
        /// substitution markers.
        /// </summary>
        public const string P_D_LB_UP_VAR_OLDNAME       = "<CALRETRA Universal Printer>";
        public const string P_D_LB_US_VAR_OLDNAME       = "<CALRETRA Universal Scanner>";
        public const string P_D_LB_US_VAR_SCANNERNAME   = "%SCANNERNAME%";

        /// <summary>
        /// The default scanner pattern pairs %SCANNERNAME% with %USERNAME%. No registry name is
        /// given for it here. WIA and TWAIN each have their own pattern value name below, with no
        /// default of their own.
        /// </summary>
        public const string P_D_LB_USRENAMEPATTERN      = "%SCANNERNAME% for %USERNAME% by ExampleSoft";

        public const string P_E_LB_WIARENAMEPATTERN     = "WIARenamePattern";
        public const string P_E_LB_TWAINRENAMEPATTERN   = "TWAINRenamePattern";

        /// <summary>
        /// The printer pattern default uses %PRINTERNAME% and %USERNAME% from the token list above.
        /// Its stored counterpart is the REG_SZ value named on the next line.
        /// </summary>
        public const string P_D_LB_UPRENAMEPATTERN      = "%PRINTERNAME% for %USERNAME% by ExampleSoft";
        public const string P_E_LB_UPRENAMEPATTERN      = "UPRenamePattern";            // REG_SZ

        /// <summary>
        /// The mode is one of the three values that follow. The default of 0 selects the allow-all
        /// value.
        /// </summary>
        public const string P_E_LB_DRIVER_ALLOW_MODE    = "PrinterDriverAllowMode";     // DWORD
        public const int    P_V_LB_DRIVER_ALLOW_ALL     = 0;
        public const int    P_V_LB_DRIVER_ALLOW_FOLLOWING= 1;
        public const int    P_V_LB_DRIVER_ALLOW_DENY_FOLLOWING = 2;
        public const int    P_D_LB_DRIVER_ALLOW_MODE    = 0;

        /// <summary>
        /// The type comment names both REG_SZ and DWORD, yet the default is a bool. Code reading
        /// this value must cope with the stored type.
        /// </summary>
        public const string P_E_REPLICATEUNIVPRINTPATTERN   ="RepUnivPrintPattern";// REG_SZ (DWORD)
        public const bool   P_D_REPLICATEUNIVPRINTPATTERN   = true; 
        public const string P_E_REPLICATEUNIVPRINTFONT  ="RepUnivPrintFont";// REG_SZ (DWORD)
        public const bool   P_D_REPLICATEUNIVPRINTFONT  = true; 
        public const string P_E_REPLICATEUNIVPRINTDRIVERS="RepUnivPrinterDrivers";// REG_DWORD
        public const bool   P_D_REPLICATEUNIVPRINTDRIVERS= true;


        public const string P_E_REPLICATEWIAPATTERN     = "RepWiaPattern"; // REG_SZ (DWORD)
        public const bool   P_D_REPLICATEWIAPATTERN     = true; 

        public const string P_E_REPLICATETWAINPATTERN   = "RepTwainPattern";    // REG_SZ (DWORD)
        public const bool   P_D_REPLICATETWAINPATTERN   = true; 


        /// <summary>
        /// Names with the P_K_ prefix carry no type comment and no default, unlike the P_E_ value
        /// names.
        /// </summary>
        public const string P_K_SCANNING_APPS           = "ScanningApps";

        public const string P_E_REPLICATEUNIVSCANNINGAPP= "UniScanApps";                // REG_DWORD
        public const bool   P_D_REPLICATEUNIVSCANNINGAPP= true;


        public const string P_E_LB_PRN_REMOVESESSIONNUMBER = "RemSessionNumber"; // DWORD 0/1
        public const bool   P_D_LB_PRN_REMOVESESSIONNUMBER = false;

        public const string P_E_LB_PRN_REMOVECLIENTNAME = "RemClientName"; // DWORD 0/1
        public const bool   P_D_LB_PRN_REMOVECLIENTNAME = false;

        /// <summary>
        /// The name format is an integer choice among 0, 1 and 2. The default refers to the first
        /// constant instead of repeating the literal 0, so it follows any change to that constant.
        /// </summary>
        public const string P_E_LB_PRN_FORMAT           = "PrnNameFma";
        public const int    P_V_LB_PRN_FORMAT_PRN_CMP_SES  = 0; // "Printer as %PROMPT% in session %SESSION%"
        public const int    P_V_LB_PRN_FORMAT_SES_CMP_PRN  = 1; // "<Session#>/Printer"
        public const int    P_V_LB_PRN_FORMAT_PRN_REDSES   = 2; // "Printer in session # X redirected as #Y"
        public const int    P_D_LB_PRN_FORMAT              = P_V_LB_PRN_FORMAT_PRN_CMP_SES;

        public const string P_K_UNIVERSALPRINTING       = "UnivPrint"; 

        public const string P_K_UNIVERSALSCANNING       = "UnivScan"; 

        public const string P_E_LB_PRINTER_DRIVERS      = "PrinterDrivers";		// REG_MULTI_SZ

        public const string P_K_EMBEDFONTS              = "Fonts"; 

        public const string P_E_LB_EMBEDFONTS           = "EmbedFonts";                 // REG_DWORD
        public const bool   P_D_LB_EMBEDFONTS           = true; 

        /// <summary>
        /// Both length caps are 1024. No unit is stated.
        /// </summary>
        public const int    MAX_PRINTERNAME_LEN         = 1024;
        public const int    MAX_SCANNERRENAME_LEN       = 1024;

        /// <summary>
        /// These strings are JSON property names, a separate set from the registry value names
        /// above. Renaming one changes the JSON shape that readers expect.
        /// </summary>
        public const string JSON_SCANNER_NAME           = "ScannerName";
        public const string JSON_SCANNER_OPT_TECH       = "ScannerTechOpt";
        public const string JSON_SCANNER_OPT_REDIR      = "ScannerRedirOpt";
        public const string JSON_SCANNER_TWAIN          = "ScannerTwain";
        public const string JSON_SCANNER_WIA            = "ScannerWia";

        public const string JSON_PRINTER_OPT_REDIR      = "PrinterRedirOpt";
        public const string JSON_PRINTER_SPECIFIC       = "PrinterSpecific";

        public const string JSON_PRINTER_DEFAULT_PATTERN      = "PrinterDefaultPattern";
        public const string JSON_PRINTER_DEFAULT_EXACT_MATCH  = "PrinterDefaultExactMatch";

        public const string JSON_PRINTER_SUPPORT_RAWPRINTING= "PrinterSupportRawPrinting";
        public const string JSON_PRINTER_DYNAMIC_REDIR      = "PrinterDynamicRedir";

        public const string JSON_PRINTER_USE_PRINTER_CACHE        = "PrinterUsePrinterCache";
        public const string JSON_PRINTER_REFRESH_PRINTER_CACHE    = "PrinterRefreshPrinterCache";
        public const string JSON_PRINTER_REFRESH_CACHE_DAYS       = "PrinterRefreshCacheDays";

        public const string JSON_PRINTER_SHOW_PREFERENCES      = "PrinterShowPreferences";
        public const string JSON_PRINTER_SHOW_SPECIFIC_PRINTERS = "PrinterShowSpecificPrinters";

        public const string JSON_PRINTER_PRINTOPTION      = "PrinterPrintOption";
        public const string JSON_PRINTER_PRINTFORMAT      = "PrinterPrintFormat";
        public const string JSON_PRINTER_INSTALLFONTS     = "PrinterInstallFonts";

        public const string JSON_PRINTER_ALLOW_EMFRASTERIZATION = "PrinterAllowEmfRasterization";

        public const string JSON_PRINTER_USE_FONTSCACHE       = "PrinterUseFontsCache";
        public const string JSON_PRINTER_FONTSCACHE_TYPE      = "PrinterFontsCacheType";

        public const string JSON_PRINTER_SESSION_PROPS_PUSHED = "PrinterSessionPropsPushed";

        public const string JSON_PRINTER_NETWORK_TYPE = "PrinterNetworkType";

        public const string JSON_PRINTER_PRINTING_COMPRESSION = "PrinterPrintingCompression";

        public const string JSON_PRINTER_DRIVECACHE_MODE = "PrinterDriveCacheMode";

        /// <summary>
        /// The three farm entries are the only JSON names here without a printer or scanner prefix.
        /// </summary>
        public const string JSON_FARM_ALIAS = "FarmAlias";
        public const string JSON_FARM_SERVER = "FarmServer";
        public const string JSON_FARM_USER = "FarmUser";
    }
}
