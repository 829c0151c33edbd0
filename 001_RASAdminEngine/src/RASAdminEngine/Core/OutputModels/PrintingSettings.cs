/*
 * Holds the universal printing options: font embedding and replication flags, the printer driver
 * allow mode, the driver list, the excluded and auto-install font lists, and a printer rename
 * pattern. Serialize maps all of them to XML in one pass, reading or writing according to bLoad.
 * The two font lists are joined with '*', while the driver list is joined with ','.
 * VerifyNamePattern is a static check on a rename pattern and does not touch instance state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
    public class PrintingSettings : RASBaseGenericDefaultObj
    {
        /// <summary>
        /// Embed Fonts Flag
        /// </summary>
        [FormatTableView(0, 6)]
        public bool EmbedFonts
        {
            get;
            internal set;
        }

        /// <summary>
        /// Replicate Printer Font Flag
        /// </summary>
        [FormatTableView(1, 6)]
        public bool ReplicatePrinterFont
        {
            get;
            internal set;
        }

        /// <summary>
        /// Replicate Printer Pattern Flag
        /// </summary>
        [FormatTableView(2, 6)]
        public bool ReplicatePrinterPattern
        {
            get;
            internal set;
        }

        /// <summary>
        /// Replicate Printer Drivers Flag.
        /// </summary>
        [FormatTableView(3, 6)]
        public bool ReplicatePrinterDrivers
        {
            get;
            internal set;
        }

        /// <summary>
        /// Printer Driver Allow Mode.
        /// </summary>
        [FormatTableView(4, 30)]
        public PrnDriverAllowMode DriverAllowMode
        {
            get;
            internal set;
        }

        /// <summary>
        /// Printer Drivers Array.
        /// </summary>
        public List<string> PrinterDriversArray
        {
            get;
            internal set;
        }

        /// <summary>
        /// Excluded Fonts Array.
        /// </summary>
        public List<string> ExcludedFontsArray
        {
            get;
            internal set;
        }

        /// <summary>
        /// Auto-install Fonts Array.
        /// </summary>
        public List<string> AutoInstallFonts
        {
            get;
            internal set;
        }

        /// <summary>
        /// Printer Name Pattern
        /// </summary>
        public string PrinterNamePattern
        {
            get;
            internal set;
        }

        /// <summary>
        /// Returns a fixed type value for this defaults object. It does not depend on any instance
        /// state.
        /// </summary>
        internal override uint GetDefaultType()
        {
            return 106;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Universal Printing Settings";
        }

        public PrintingSettings()
        {
            // The three lists start empty, so they are never null before the first load and saving
            // an unloaded object writes empty lists.
            PrinterDriversArray = new List<string>();
            ExcludedFontsArray = new List<string>();
            AutoInstallFonts = new List<string>();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Font lists use '*' as their separator. Changing it would split previously stored
            // values differently.
            AutoInstallFonts = RASSerialize.CSVList(AutoInstallFonts, bLoad, ref parentNode, "AutoInstallFonts", '*');
            EmbedFonts = RASSerialize.Property<bool>(EmbedFonts, bLoad, ref parentNode, "EmbedFonts", true);
            ExcludedFontsArray = RASSerialize.CSVList(ExcludedFontsArray, bLoad, ref parentNode, "ExcludedFonts", '*');
            // Unlike the font lists, the driver list is separated by ','.
            PrinterDriversArray = RASSerialize.CSVList(PrinterDriversArray, bLoad, ref parentNode, "PrinterDrivers", ',');
            // The rename pattern is stored under "UPRenamePattern", not under the property name.
            PrinterNamePattern = RASSerialize.Property<string>(PrinterNamePattern, bLoad, ref parentNode, "UPRenamePattern", true);
            ReplicatePrinterFont = RASSerialize.Property<bool>(ReplicatePrinterFont, bLoad, ref parentNode, "RepUnivPrintFont", true);
            ReplicatePrinterPattern = RASSerialize.Property<bool>(ReplicatePrinterPattern, bLoad, ref parentNode, "RepUnivPrintPattern", true);
            ReplicatePrinterDrivers = RASSerialize.Property<bool>(ReplicatePrinterDrivers, bLoad, ref parentNode, "RepUnivPrinterDrivers", true);
            DriverAllowMode = RASSerialize.Property<PrnDriverAllowMode>(DriverAllowMode, bLoad, ref parentNode, "PrinterDriverAllowMode", true);
        }

        /// <summary>
        /// Null or empty input returns false. An exact match with the one fixed literal name,
        /// ignoring case under the current culture, returns true. Any other pattern must contain
        /// %PRINTERNAME% together with %USERNAME% or %CLIENTNAME%. For example, "%PRINTERNAME% for
        /// %USERNAME%" passes, while "%PRINTERNAME%" alone fails. These Contains checks are
        /// ordinal, so "%printername%" fails.
        /// </summary>
        public static bool VerifyNamePattern(String pattern)
        {
            if (string.IsNullOrEmpty(pattern))
                return false;
            else if (string.Compare(pattern, "CALRETRA Universal Printer", StringComparison.CurrentCultureIgnoreCase) == 0)
                return true;
            else if (!pattern.Contains("%PRINTERNAME%"))
                return false;
            else if (pattern.Contains("%USERNAME%") || pattern.Contains("%CLIENTNAME%"))
                return true;
            // Reached only when %PRINTERNAME% is present but neither of the other two placeholders
            // is.
            return false;
        }
    }
}
