/*
 * Holds the universal printing settings read from and written to XML: font embedding and
 * replication flags, driver allow and retention modes, the driver and font name lists, and the
 * printer rename pattern. The constructor creates the three lists empty. Serialize maps the lists
 * through RASSerialize.CSVList and the other values through RASSerialize.Property, in the
 * direction set by bLoad. CompareToValues orders instances by list membership first, then by
 * pattern, flags and enums. VerifyNamePattern is a standalone static check for a rename pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Universal printing settings
    /// </summary>
    public class RASPrintingSettings : RASBaseGenericObj, IComparable<RASPrintingSettings>
    {
        /// <summary>
        /// flag indicating that fonts need to be embedded to clinet as some point
        /// </summary>
        public bool EmbedFonts { get; internal set; }

        public bool ReplicatePrinterFont { get; internal set; }
        public bool ReplicatePrinterPattern { get; internal set; }

        public bool ReplicatePrinterDrivers { get; internal set; }

        /// <summary>
        /// Printer driver cept
        /// </summary>
        public PrnDriverAllowMode DriverAllowMode { get; internal set; }


        /// <summary>
        /// Printer Retention mode
        /// </summary>
        public PrinterRetentionMode PrinterRetention { get; internal set; }

        /// <summary>
        /// list of method driver names
        /// </summary>
        public List<string> PrinterDriversArray { get; internal set; }


        /// <summary>
        /// exlude font froml listz
        /// </summary>
        public List<string> ExcludedFontsArray { get; internal set; }

        /// <summary>
        /// list of font that vill be saved on terminal server
        /// </summary>
        public List<string> AutoInstallFonts { get; internal set; }

        /// <summary>
        /// printer name mask
        /// </summary>
        public string PrinterNamePattern { get; internal set; }


        #region Private methods
        /// <summary>
        /// Fixed table ID and description for this type.
        /// </summary>
        internal override uint GetDBTableID()
        {
            return 25;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Universal Printing Settings";

        }


        /// default constructor
        public RASPrintingSettings()
        {
            // Starting the lists empty means CompareToValues, which calls Except on them, can run
            // on an instance that has not been loaded yet.
            PrinterDriversArray = new List<string>();
            ExcludedFontsArray = new List<string>();
            AutoInstallFonts = new List<string>();
        }


        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The two font lists use '*' as separator and the driver list uses ','. A separator
            // here must match the stored data, or one stored value splits into the wrong items.
            AutoInstallFonts = RASSerialize.CSVList(AutoInstallFonts, bLoad, ref parentNode, "AutoInstallFonts", '*');
            EmbedFonts = RASSerialize.Property(EmbedFonts, bLoad, ref parentNode, "EmbedFonts");
            ExcludedFontsArray = RASSerialize.CSVList(ExcludedFontsArray, bLoad, ref parentNode, "ExcludedFonts", '*');
            PrinterDriversArray = RASSerialize.CSVList(PrinterDriversArray, bLoad, ref parentNode, "PrinterDrivers", ',');
            PrinterNamePattern = RASSerialize.Property(PrinterNamePattern, bLoad, ref parentNode, "UPRenamePattern");
            ReplicatePrinterFont = RASSerialize.Property(ReplicatePrinterFont, bLoad, ref parentNode, "RepUnivPrintFont");
            ReplicatePrinterPattern = RASSerialize.Property(ReplicatePrinterPattern, bLoad, ref parentNode, "RepUnivPrintPattern");
            ReplicatePrinterDrivers = RASSerialize.Property(ReplicatePrinterDrivers, bLoad, ref parentNode, "RepUnivPrinterDrivers");
            DriverAllowMode = RASSerialize.Property(DriverAllowMode, bLoad, ref parentNode, "PrinterDriverAllowMode");
            PrinterRetention = RASSerialize.Property(PrinterRetention, bLoad, ref parentNode, "PrinterRetentionMode");
        }


        /// <summary>
        /// Accepts the exact fixed default name, matched case-sensitively. Otherwise the pattern
        /// must contain %PRINTERNAME% together with %USERNAME% or %CLIENTNAME%. For example,
        /// "%PRINTERNAME% for %USERNAME%" passes, while "%PRINTERNAME%" alone, null or empty fail.
        /// Contains is case-sensitive, so "%printername%" is not recognised.
        /// </summary>
        public static bool VerifyNamePattern(string pattern)
        {

            if (String.IsNullOrEmpty(pattern)) return false;
            if (String.Compare(pattern, "CALRETRA Universal Printer", false) == 0) return true;
            if (!pattern.Contains("%PRINTERNAME%")) return false;
            if ((pattern.Contains("%USERNAME%") || pattern.Contains("%CLIENTNAME%"))) return true;

            return false;
        }

        /// <summary>
        /// Once the base values tie, each list is compared as a set through Except in both
        /// directions. If this instance holds a name the other lacks, the result is -1. Otherwise,
        /// if the other holds one this lacks, the result is 1. Order and repeats within a list do
        /// not affect this step.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int iResult = base.CompareToValues(other);

            if (iResult != 0) return iResult;
            if (!(other is RASPrintingSettings)) return CompareTypes(other);

            RASPrintingSettings rasOther = (RASPrintingSettings)other;
            // check arrays

            var unMtched = PrinterDriversArray.Except(rasOther.PrinterDriversArray, new RASObjectComparer<string>());
            if (unMtched.Count() > 0) return -1;
            unMtched = rasOther.PrinterDriversArray.Except(PrinterDriversArray, new RASObjectComparer<string>());
            if (unMtched.Count() > 0) return 1;


            unMtched = ExcludedFontsArray.Except(rasOther.ExcludedFontsArray, new RASObjectComparer<string>());
            if (unMtched.Count() > 0) return -1;
            unMtched = rasOther.ExcludedFontsArray.Except(ExcludedFontsArray, new RASObjectComparer<string>());
            if (unMtched.Count() > 0) return 1;

            unMtched = AutoInstallFonts.Except(rasOther.AutoInstallFonts, new RASObjectComparer<string>());
            if (unMtched.Count() > 0) return -1;
            unMtched = rasOther.AutoInstallFonts.Except(AutoInstallFonts, new RASObjectComparer<string>());
            if (unMtched.Count() > 0) return 1;

            // With all three lists matching, the rename pattern is compared as text, null counting
            // as empty. Then come the four flags, with false before true, and the two enums by
            // underlying value.
            var a_this = PrinterNamePattern ?? (string.Empty);
            var a_other = rasOther.PrinterNamePattern ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);

            if (iResult != 0) return iResult;

            iResult = EmbedFonts.CompareTo(rasOther.EmbedFonts);
            if (iResult != 0) return iResult;

            iResult = ReplicatePrinterFont.CompareTo(rasOther.ReplicatePrinterFont);
            if (iResult != 0) return iResult;

            iResult = ReplicatePrinterPattern.CompareTo(rasOther.ReplicatePrinterPattern);
            if (iResult != 0) return iResult;

            iResult = ReplicatePrinterDrivers.CompareTo(rasOther.ReplicatePrinterDrivers);
            if (iResult != 0) return iResult;


            iResult = DriverAllowMode.CompareTo(rasOther.DriverAllowMode);
            if (iResult != 0) return iResult;

            iResult = PrinterRetention.CompareTo(rasOther.PrinterRetention);
            return iResult;
        }

        /// <summary>
        /// XORs the base hash with the rename pattern, the flags, the two enums and the hashes of
        /// the three list objects.
        /// </summary>
        public override int GetHashCode()
        {
            var a_this = PrinterNamePattern ?? (string.Empty);

            return (base.GetHashCode()) ^
                   ExcludedFontsArray.GetHashCode() ^ PrinterDriversArray.GetHashCode() ^ EmbedFonts.GetHashCode() ^
                   AutoInstallFonts.GetHashCode() ^ a_this.GetHashCode() ^
                   DriverAllowMode.GetHashCode() ^ PrinterRetention.GetHashCode() ^ ReplicatePrinterFont.GetHashCode() ^
                   ReplicatePrinterPattern.GetHashCode() ^ ReplicatePrinterDrivers.GetHashCode()
                ;
        }
        #endregion

        #region IComparable<RASPrintingSettings> Members
        /// <summary>
        /// Delegates to the RASBaseGenericObj comparison.
        /// </summary>
        public int CompareTo(RASPrintingSettings other)
        {
            return base.CompareTo(other);
        }
        #endregion
    }
}
