/*
 * Holds the default settings for redirected scanners. These are the rename patterns for TWAIN and
 * WIA devices, flags for replicating each setting, and a list of TWAIN applications. Serialize
 * maps each property to its own element. The app list is stored as one string separated by
 * semicolons. VerifyNamePattern is a static check used to validate a pattern before it is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
    [RASGenerate]
    public class ScanningSettings : RASBaseGenericDefaultObj
    {
        [FormatTableView(0, 12)]
        public string TWAINNamePattern { get; internal set; }

        [FormatTableView(1, 6)]
        public bool ReplicateTWAINPattern { get; internal set; }

        [FormatTableView(2, 12)]
        public string WIANamePattern { get; internal set; }

        public bool ReplicateWIAPattern { get; internal set; }
        public List<string> TWAINApps { get; set; }
        public bool ReplicateTWAINApps { get; set; }

        public ScanningSettings()
        {
            TWAINApps = new List<string>();
        }

        /// <summary>
        /// Fixed default-type value for this object.
        /// </summary>
        internal override uint GetDefaultType()
        {
            return 105;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Universal Scanning Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            ReplicateTWAINPattern = RASSerialize.Property(ReplicateTWAINPattern, bLoad, ref parentNode, "RepTwainPattern", true);
            ReplicateWIAPattern = RASSerialize.Property(ReplicateWIAPattern, bLoad, ref parentNode, "RepWiaPattern", true);
            TWAINNamePattern = RASSerialize.Property(TWAINNamePattern, bLoad, ref parentNode, "TWAINRenamePattern", true);
            WIANamePattern = RASSerialize.Property(WIANamePattern, bLoad, ref parentNode, "WIARenamePattern", true);
            // Stored as one delimited string. For example, apps "a.exe" and "b.exe" become
            // "a.exe;b.exe".
            TWAINApps = RASSerialize.CSVList(TWAINApps, bLoad, ref parentNode, "ScanningApps", ';');
            ReplicateTWAINApps = RASSerialize.Property(ReplicateTWAINApps, bLoad, ref parentNode, "UniScanApps", true);
        }

        /// <summary>
        /// Returns false for null or empty input. A WIA pattern equal to one fixed scanner name is
        /// accepted as is. Any other pattern needs %SCANNERNAME% plus %USERNAME% or %CLIENTNAME%.
        /// So "%SCANNERNAME% on %CLIENTNAME%" passes, while "%SCANNERNAME%" alone fails.
        /// </summary>
        public static bool VerifyNamePattern(string pattern, ScanType scannerType)
        {
            if (string.IsNullOrEmpty(pattern))
                return false;

            // The fixed name matches ignoring case under the current culture, and only for WIA.
            // For TWAIN the same string fails the placeholder check.
            if (scannerType == ScanType.WIA && String.Compare(pattern, "CALRETRA Universal Scanner", StringComparison.CurrentCultureIgnoreCase) == 0)
                return true;
            else if(!pattern.Contains("%SCANNERNAME%"))
                return false;

            // Placeholder checks use Contains, which is case-sensitive, so "%username%" does not
            // count.
            return pattern.Contains("%USERNAME%") || pattern.Contains("%CLIENTNAME%");
        }
    }
}
