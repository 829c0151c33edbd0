/*
 * Holds the advanced FSLogix container options as 23 pairs, each a Use flag plus a value typed as
 * uint, string, EnableState or a type of its own such as RoamSearch or RedirectType. Serialize
 * maps each pair to the Enabled and Value children of one element below parentNode. It passes
 * bLoad through so the same calls load and save, and assigns every returned value back. CopyFrom
 * overwrites all 46 properties from another instance. Nothing in this class gives the properties
 * initial values.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
    public class ContainerAdvancedSettings : RASBaseGenericObj
    {
        /// <summary>
        /// Each Use flag is stored apart from its value, as the Enabled child beside the Value
        /// child, so a value is kept and serialized even while its flag is false.
        /// </summary>
        public bool UseLockedRetryCount { get; internal set; }
        public uint LockedRetryCount { get; internal set; }
        public bool UseLockedRetryInterval { get; internal set; }
        public uint LockedRetryInterval { get; internal set; }
        public bool UseAccessNetworkAsComputerObject { get; internal set; }
        public EnableState AccessNetworkAsComputerObject { get; internal set; }
        public bool UseAttachVHDSDDL { get; internal set; }
        /// <summary>
        /// String values such as this SDDL text are passed to RASSerialize as they are; nothing
        /// here checks their format, or whether they are empty or null.
        /// </summary>
        public string AttachVHDSDDL { get; internal set; }
        public bool UseDiffDiskParentFolderPath { get; internal set; }
        public string DiffDiskParentFolderPath { get; internal set; }
        public bool UseFlipFlopProfileDirectoryName { get; internal set; }
        public EnableState FlipFlopProfileDirectoryName { get; internal set; }
        public bool UseNoProfileContainingFolder { get; internal set; }
        public EnableState NoProfileContainingFolder { get; internal set; }
        public bool UseOutlookCachedMode { get; internal set; }
        public EnableState OutlookCachedMode { get; internal set; }
        public bool UsePreventLoginWithFailure { get; internal set; }
        public EnableState PreventLoginWithFailure { get; internal set; }
        public bool UsePreventLoginWithTempProfile { get; internal set; }
        public EnableState PreventLoginWithTempProfile { get; internal set; }
        /// <summary>
        /// Counts, intervals and wait times are uint. Zero is a valid stored value, anything up to
        /// 4294967295 passes through, and this class applies no range check.
        /// </summary>
        public bool UseReAttachRetryCount { get; internal set; }
        public uint ReAttachRetryCount { get; internal set; }
        public bool UseReAttachIntervalSeconds { get; internal set; }
        public uint ReAttachIntervalSeconds { get; internal set; }
        public bool UseRemoveOrphanedOSTFilesOnLogoff { get; internal set; }
        public EnableState RemoveOrphanedOSTFilesOnLogoff { get; internal set; }
        public bool UseRoamSearch { get; internal set; }
        /// <summary>
        /// The property and its type share the name RoamSearch, which C# allows; in Serialize the
        /// generic argument resolves to the type and the plain argument to the property.
        /// </summary>
        public RoamSearch RoamSearch { get; internal set; }
        public bool UseSIDDirNameMatch { get; internal set; }
        public string SIDDirNameMatch { get; internal set; }
        public bool UseSIDDirNamePattern { get; internal set; }
        public string SIDDirNamePattern { get; internal set; }
        public bool UseSIDDirSDDL { get; internal set; }
        public string SIDDirSDDL { get; internal set; }
        public bool UseVHDNameMatch { get; internal set; }
        public string VHDNameMatch { get; internal set; }
        public bool UseVHDNamePattern { get; internal set; }
        public string VHDNamePattern { get; internal set; }
        public bool UseVHDXSectorSize { get; internal set; }
        public VHDXSectorSize VHDXSectorSize { get; internal set; }
        /// <summary>
        /// VolumeWaitTimeMS is a plain uint; this class neither enforces nor converts the unit in
        /// its name.
        /// </summary>
        public bool UseVolumeWaitTimeMS { get; internal set; }
        public uint VolumeWaitTimeMS { get; internal set; }
        public bool UseIgnoreNonAVD { get; internal set; }
        /// <summary>
        /// Named IgnoreNonAVD here but stored under the element IgnoreNonWVD, the only pair in this
        /// class whose path differs from its property name.
        /// </summary>
        public IgnoreNonAVD IgnoreNonAVD { get; internal set; }
        public bool UseRedirectType { get; internal set; }
        public RedirectType RedirectType { get; internal set; }

        /// <summary>
        /// Returns a constant label and reads no property.
        /// </summary>
        internal override string GetObjectTableDesc()
        {
            return "FSLogix Container Advanced Settings";
        }

        /// <summary>
        /// Each call receives the property's current value plus bLoad and assigns the return to the
        /// same property, so one list of statements covers both directions. Pairs follow the
        /// declaration order, each flag just before its value.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Paths name the element first and Enabled or Value second. Renaming a property
            // without its path string leaves the stored element the same. Changing a path string
            // alone points the pair at a different element.
            UseLockedRetryCount = RASSerialize.Property<bool>(UseLockedRetryCount, bLoad, ref parentNode, "LockedRetryCount/Enabled");
            LockedRetryCount = RASSerialize.Property<uint>(LockedRetryCount, bLoad, ref parentNode, "LockedRetryCount/Value");

            UseLockedRetryInterval = RASSerialize.Property<bool>(UseLockedRetryInterval, bLoad, ref parentNode, "LockedRetryInterval/Enabled");
            LockedRetryInterval = RASSerialize.Property<uint>(LockedRetryInterval, bLoad, ref parentNode, "LockedRetryInterval/Value");

            UseAccessNetworkAsComputerObject = RASSerialize.Property<bool>(UseAccessNetworkAsComputerObject, bLoad, ref parentNode, "AccessNetworkAsComputerObject/Enabled");
            AccessNetworkAsComputerObject = RASSerialize.Property<EnableState>(AccessNetworkAsComputerObject, bLoad, ref parentNode, "AccessNetworkAsComputerObject/Value");

            UseAttachVHDSDDL = RASSerialize.Property<bool>(UseAttachVHDSDDL, bLoad, ref parentNode, "AttachVHDSDDL/Enabled");
            // SDDL and path strings go through Property<string>; a null value is passed on
            // unchanged, with no substitution here.
            AttachVHDSDDL = RASSerialize.Property<string>(AttachVHDSDDL, bLoad, ref parentNode, "AttachVHDSDDL/Value");

            UseDiffDiskParentFolderPath = RASSerialize.Property<bool>(UseDiffDiskParentFolderPath, bLoad, ref parentNode, "DiffDiskParentFolderPath/Enabled");
            DiffDiskParentFolderPath = RASSerialize.Property<string>(DiffDiskParentFolderPath, bLoad, ref parentNode, "DiffDiskParentFolderPath/Value");

            UseFlipFlopProfileDirectoryName = RASSerialize.Property<bool>(UseFlipFlopProfileDirectoryName, bLoad, ref parentNode, "FlipFlopProfileDirectoryName/Enabled");
            FlipFlopProfileDirectoryName = RASSerialize.Property<EnableState>(FlipFlopProfileDirectoryName, bLoad, ref parentNode, "FlipFlopProfileDirectoryName/Value");

            UseNoProfileContainingFolder = RASSerialize.Property<bool>(UseNoProfileContainingFolder, bLoad, ref parentNode, "NoProfileContainingFolder/Enabled");
            NoProfileContainingFolder = RASSerialize.Property<EnableState>(NoProfileContainingFolder, bLoad, ref parentNode, "NoProfileContainingFolder/Value");

            UseOutlookCachedMode = RASSerialize.Property<bool>(UseOutlookCachedMode, bLoad, ref parentNode, "OutlookCachedMode/Enabled");
            OutlookCachedMode = RASSerialize.Property<EnableState>(OutlookCachedMode, bLoad, ref parentNode, "OutlookCachedMode/Value");

            UsePreventLoginWithFailure = RASSerialize.Property<bool>(UsePreventLoginWithFailure, bLoad, ref parentNode, "PreventLoginWithFailure/Enabled");
            PreventLoginWithFailure = RASSerialize.Property<EnableState>(PreventLoginWithFailure, bLoad, ref parentNode, "PreventLoginWithFailure/Value");

            UsePreventLoginWithTempProfile = RASSerialize.Property<bool>(UsePreventLoginWithTempProfile, bLoad, ref parentNode, "PreventLoginWithTempProfile/Enabled");
            PreventLoginWithTempProfile = RASSerialize.Property<EnableState>(PreventLoginWithTempProfile, bLoad, ref parentNode, "PreventLoginWithTempProfile/Value");

            UseReAttachRetryCount = RASSerialize.Property<bool>(UseReAttachRetryCount, bLoad, ref parentNode, "ReAttachRetryCount/Enabled");
            // ReAttachRetryCount and ReAttachIntervalSeconds are separate pairs with separate
            // flags, so either can be active without the other.
            ReAttachRetryCount = RASSerialize.Property<uint>(ReAttachRetryCount, bLoad, ref parentNode, "ReAttachRetryCount/Value");

            UseReAttachIntervalSeconds = RASSerialize.Property<bool>(UseReAttachIntervalSeconds, bLoad, ref parentNode, "ReAttachIntervalSeconds/Enabled");
            ReAttachIntervalSeconds = RASSerialize.Property<uint>(ReAttachIntervalSeconds, bLoad, ref parentNode, "ReAttachIntervalSeconds/Value");

            UseRemoveOrphanedOSTFilesOnLogoff = RASSerialize.Property<bool>(UseRemoveOrphanedOSTFilesOnLogoff, bLoad, ref parentNode, "RemoveOrphanedOSTFilesOnLogoff/Enabled");
            RemoveOrphanedOSTFilesOnLogoff = RASSerialize.Property<EnableState>(RemoveOrphanedOSTFilesOnLogoff, bLoad, ref parentNode, "RemoveOrphanedOSTFilesOnLogoff/Value");

            UseRoamSearch = RASSerialize.Property<bool>(UseRoamSearch, bLoad, ref parentNode, "RoamSearch/Enabled");
            // Inside the angle brackets RoamSearch is the type and the first argument is the
            // property; the other same-named pairs below (VHDXSectorSize, IgnoreNonAVD,
            // RedirectType) resolve the same way.
            RoamSearch = RASSerialize.Property<RoamSearch>(RoamSearch, bLoad, ref parentNode, "RoamSearch/Value");

            // The match and pattern strings for SID folder names and VHD names are four
            // independent pairs; this class doesn't relate a match value to its pattern value.
            UseSIDDirNameMatch = RASSerialize.Property<bool>(UseSIDDirNameMatch, bLoad, ref parentNode, "SIDDirNameMatch/Enabled");
            SIDDirNameMatch = RASSerialize.Property<string>(SIDDirNameMatch, bLoad, ref parentNode, "SIDDirNameMatch/Value");

            UseSIDDirNamePattern = RASSerialize.Property<bool>(UseSIDDirNamePattern, bLoad, ref parentNode, "SIDDirNamePattern/Enabled");
            SIDDirNamePattern = RASSerialize.Property<string>(SIDDirNamePattern, bLoad, ref parentNode, "SIDDirNamePattern/Value");

            UseSIDDirSDDL = RASSerialize.Property<bool>(UseSIDDirSDDL, bLoad, ref parentNode, "SIDDirSDDL/Enabled");
            SIDDirSDDL = RASSerialize.Property<string>(SIDDirSDDL, bLoad, ref parentNode, "SIDDirSDDL/Value");

            UseVHDNameMatch = RASSerialize.Property<bool>(UseVHDNameMatch, bLoad, ref parentNode, "VHDNameMatch/Enabled");
            VHDNameMatch = RASSerialize.Property<string>(VHDNameMatch, bLoad, ref parentNode, "VHDNameMatch/Value");

            UseVHDNamePattern = RASSerialize.Property<bool>(UseVHDNamePattern, bLoad, ref parentNode, "VHDNamePattern/Enabled");
            VHDNamePattern = RASSerialize.Property<string>(VHDNamePattern, bLoad, ref parentNode, "VHDNamePattern/Value");

            UseVHDXSectorSize = RASSerialize.Property<bool>(UseVHDXSectorSize, bLoad, ref parentNode, "VHDXSectorSize/Enabled");
            VHDXSectorSize = RASSerialize.Property<VHDXSectorSize>(VHDXSectorSize, bLoad, ref parentNode, "VHDXSectorSize/Value");

            UseVolumeWaitTimeMS = RASSerialize.Property<bool>(UseVolumeWaitTimeMS, bLoad, ref parentNode, "VolumeWaitTimeMS/Enabled");
            VolumeWaitTimeMS = RASSerialize.Property<uint>(VolumeWaitTimeMS, bLoad, ref parentNode, "VolumeWaitTimeMS/Value");

            // The path uses IgnoreNonWVD while the property is IgnoreNonAVD; the element name, not
            // the property name, decides where the value is stored, so both strings must stay as
            // written.
            UseIgnoreNonAVD = RASSerialize.Property<bool>(UseIgnoreNonAVD, bLoad, ref parentNode, "IgnoreNonWVD/Enabled");
            IgnoreNonAVD = RASSerialize.Property<IgnoreNonAVD>(IgnoreNonAVD, bLoad, ref parentNode, "IgnoreNonWVD/Value");

            UseRedirectType = RASSerialize.Property<bool>(UseRedirectType, bLoad, ref parentNode, "RedirectType/Enabled");
            RedirectType = RASSerialize.Property<RedirectType>(RedirectType, bLoad, ref parentNode, "RedirectType/Value");
        }

        /// <summary>
        /// A null source returns at once with nothing changed. Otherwise all 46 properties are
        /// overwritten pair by pair, each flag next to its value, so the result never mixes a flag
        /// from one object with a value from the other.
        /// </summary>
        public void CopyFrom(ContainerAdvancedSettings other)
        {
            if (other == null) return;
            UseLockedRetryCount = other.UseLockedRetryCount;
            LockedRetryCount = other.LockedRetryCount;
            UseLockedRetryInterval = other.UseLockedRetryInterval;
            LockedRetryInterval = other.LockedRetryInterval;
            UseAccessNetworkAsComputerObject = other.UseAccessNetworkAsComputerObject;
            AccessNetworkAsComputerObject = other.AccessNetworkAsComputerObject;
            UseAttachVHDSDDL = other.UseAttachVHDSDDL;
            // Strings are copied by reference, which still leaves the copy independent because
            // .NET strings are immutable; bool and uint properties are copied by value.
            AttachVHDSDDL = other.AttachVHDSDDL;
            UseDiffDiskParentFolderPath = other.UseDiffDiskParentFolderPath;
            DiffDiskParentFolderPath = other.DiffDiskParentFolderPath;
            UseFlipFlopProfileDirectoryName = other.UseFlipFlopProfileDirectoryName;
            FlipFlopProfileDirectoryName = other.FlipFlopProfileDirectoryName;
            UseNoProfileContainingFolder = other.UseNoProfileContainingFolder;
            NoProfileContainingFolder = other.NoProfileContainingFolder;
            UseOutlookCachedMode = other.UseOutlookCachedMode;
            OutlookCachedMode = other.OutlookCachedMode;
            UsePreventLoginWithFailure = other.UsePreventLoginWithFailure;
            PreventLoginWithFailure = other.PreventLoginWithFailure;
            UsePreventLoginWithTempProfile = other.UsePreventLoginWithTempProfile;
            PreventLoginWithTempProfile = other.PreventLoginWithTempProfile;
            UseReAttachRetryCount = other.UseReAttachRetryCount;
            ReAttachRetryCount = other.ReAttachRetryCount;
            UseReAttachIntervalSeconds = other.UseReAttachIntervalSeconds;
            ReAttachIntervalSeconds = other.ReAttachIntervalSeconds;
            UseRemoveOrphanedOSTFilesOnLogoff = other.UseRemoveOrphanedOSTFilesOnLogoff;
            RemoveOrphanedOSTFilesOnLogoff = other.RemoveOrphanedOSTFilesOnLogoff;
            UseRoamSearch = other.UseRoamSearch;
            // Properties of the types RoamSearch, VHDXSectorSize, IgnoreNonAVD and RedirectType
            // are copied by plain assignment, like the rest.
            RoamSearch = other.RoamSearch;
            UseSIDDirNameMatch = other.UseSIDDirNameMatch;
            SIDDirNameMatch = other.SIDDirNameMatch;
            UseSIDDirNamePattern = other.UseSIDDirNamePattern;
            SIDDirNamePattern = other.SIDDirNamePattern;
            UseSIDDirSDDL = other.UseSIDDirSDDL;
            SIDDirSDDL = other.SIDDirSDDL;
            UseVHDNameMatch = other.UseVHDNameMatch;
            VHDNameMatch = other.VHDNameMatch;
            UseVHDNamePattern = other.UseVHDNamePattern;
            VHDNamePattern = other.VHDNamePattern;
            UseVHDXSectorSize = other.UseVHDXSectorSize;
            VHDXSectorSize = other.VHDXSectorSize;
            UseVolumeWaitTimeMS = other.UseVolumeWaitTimeMS;
            VolumeWaitTimeMS = other.VolumeWaitTimeMS;
            UseIgnoreNonAVD = other.UseIgnoreNonAVD;
            IgnoreNonAVD = other.IgnoreNonAVD;
            UseRedirectType = other.UseRedirectType;
            RedirectType = other.RedirectType;
        }
    }
}
