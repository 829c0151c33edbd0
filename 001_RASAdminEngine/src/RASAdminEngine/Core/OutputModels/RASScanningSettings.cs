/*
 * Holds the universal scanning settings: TWAIN and WIA rename patterns with their replication
 * flags, plus internal scanning-application values. Serialize maps all of them to XML through
 * RASSerialize.Property, in the direction given by bLoad. CompareToValues and GetHashCode cover
 * only the two patterns and the two flags. The static VerifyNamePattern checks a proposed pattern
 * for a given scanner type.
 */
using System;
using System.Management.Automation;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Universal Scanner settings
    /// </summary>
    public class RASScanningSettings: RASBaseGenericObj, IComparable<RASScanningSettings>
    {
        /// <summary>
        /// name pattern for client TWAIN scanner
        /// </summary>
        public string TWAINNamePattern { get; internal set; }
        public bool ReplicateTWAINPattern { get; internal set; }

        /// <summary>
        /// name pattern for client WIA scanner
        /// </summary>
        public string WIANamePattern { get; internal set; }
        public bool ReplicateWIAPattern { get; internal set; }


        #region Private methods
        /// <summary>
        /// Serialized with the other values but left out of ordering and hashing, like UniScanApps
        /// below.
        /// </summary>
        internal string ScanningApps { get; set; }

        internal bool UniScanApps { get; set; }
        
        /// <summary>
        /// Fixed table ID and description for this type.
        /// </summary>
        internal override uint GetDBTableID()
        {
            return 24;
        }

        internal override string GetObjectTableDesc()
        {
                return "RAS Universal Scanning Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            ReplicateTWAINPattern = RASSerialize.Property(ReplicateTWAINPattern, bLoad, ref parentNode, "RepTwainPattern");
            ReplicateWIAPattern = RASSerialize.Property(ReplicateWIAPattern, bLoad, ref parentNode, "RepWiaPattern");
            TWAINNamePattern = RASSerialize.Property(TWAINNamePattern, bLoad, ref parentNode, "TWAINRenamePattern");
            WIANamePattern = RASSerialize.Property(WIANamePattern, bLoad, ref parentNode, "WIARenamePattern");
            ScanningApps = RASSerialize.Property(ScanningApps, bLoad, ref parentNode, "ScanningApps");
            UniScanApps = RASSerialize.Property(UniScanApps, bLoad, ref parentNode, "UniScanApps");
        }

        /// <summary>
        /// The fixed default name is accepted only for ScanType.Twain. Any other pattern must
        /// contain %SCANNERNAME% and at least one of %USERNAME% or %CLIENTNAME%, all checked
        /// case-sensitively. So "CALRETRA Universal Scanner" passes for TWAIN but fails for WIA,
        /// and "%SCANNERNAME% - %CLIENTNAME%" passes for both.
        /// </summary>
        public static bool VerifyNamePattern(string pattern, ScanType scannerType)
        {
            if (String.IsNullOrEmpty(pattern)) return false;
            if (scannerType == ScanType.Twain && String.Compare(pattern, "CALRETRA Universal Scanner", false) == 0) return true;
            if (!pattern.Contains("%SCANNERNAME%")) return false;
            if( (pattern.Contains("%USERNAME%") || pattern.Contains("%CLIENTNAME%"))) return true;

            return false;
        }

        /// <summary>
        /// Once the base values tie, orders by WIA pattern, then TWAIN pattern, then the WIA and
        /// TWAIN flags. Null patterns count as empty, patterns compare as culture-sensitive text,
        /// and false sorts before true.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int iResult = base.CompareToValues(other);
            if (iResult != 0) return iResult;
            if (!(other is RASScanningSettings)) return CompareTypes(other);

            RASScanningSettings rasOther = (RASScanningSettings)other;

            var a_this = WIANamePattern ?? (string.Empty);
            var a_other = rasOther.WIANamePattern ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);

            if (iResult != 0) return iResult;

            a_this = TWAINNamePattern ?? (string.Empty);
            a_other = rasOther.TWAINNamePattern ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);
            if (iResult != 0) return iResult;

            iResult = ReplicateWIAPattern.CompareTo(rasOther.ReplicateWIAPattern);
            if (iResult != 0) return iResult;

            iResult = ReplicateTWAINPattern.CompareTo(rasOther.ReplicateTWAINPattern);
            return iResult;
        }

        /// <summary>
        /// Hashes the same two patterns and two flags used for ordering.
        /// </summary>
        public override int GetHashCode()
        {
            var a_this = WIANamePattern ?? (string.Empty);
            var a_other = TWAINNamePattern ?? (string.Empty);
            return (base.GetHashCode()) ^
                   a_this.GetHashCode() ^ a_other.GetHashCode() ^ ReplicateWIAPattern.GetHashCode() ^ ReplicateTWAINPattern.GetHashCode()
                ;
        }

        #endregion

        #region IComparable<RASScanningSettings> Members

        /// <summary>
        /// Delegates to the RASBaseGenericObj comparison.
        /// </summary>
        public int CompareTo(RASScanningSettings other)
        {
            return base.CompareTo(other);
        }

        #endregion
    }
}
