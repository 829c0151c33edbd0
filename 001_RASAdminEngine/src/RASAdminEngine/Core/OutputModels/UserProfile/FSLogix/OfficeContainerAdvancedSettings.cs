/*
 * Holds the advanced FSLogix settings for an Office container, each as a pair of a Use flag and a
 * value. Serialize first lets the base class handle the inherited settings on the same node. It
 * then maps every pair to the child paths Name/Enabled and Name/Value. CopyFrom copies the
 * inherited part through the base and then each pair, filling this instance from another without
 * replacing it. Adding a setting means adding a property pair, two Serialize lines and two
 * CopyFrom lines; if one is left out, the setting loads but does not copy, or the reverse.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
    /// <summary>
    /// Each Use flag is stored beside its value under the same setting name. The two are read,
    /// written and copied independently, so a value survives even while its flag is false.
    /// </summary>
    public class OfficeContainerAdvancedSettings : ContainerAdvancedSettings
    {
        /// <summary>
        /// Among this class's own properties, only this pair is marked with FormatTableView.
        /// </summary>
        [FormatTableView(2, 6)]
        public bool UseIncludeOfficeActivation { get; internal set; }
        [FormatTableView(3, 18)]
        public EnableState IncludeOfficeActivation { get; internal set; }
        public bool UseIncludeOneDrive { get; internal set; }
        public EnableState IncludeOneDrive { get; internal set; }
        public bool UseIncludeOneNote { get; internal set; }
        public EnableState IncludeOneNote { get; internal set; }
        public bool UseIncludeOneNoteUWP { get; internal set; }
        public EnableState IncludeOneNoteUWP { get; internal set; }
        public bool UseIncludeOutlook { get; internal set; }
        public EnableState IncludeOutlook { get; internal set; }
        public bool UseIncludeOutlookPersonalization { get; internal set; }
        public EnableState IncludeOutlookPersonalization { get; internal set; }
        public bool UseIncludeSharepoint { get; internal set; }
        public EnableState IncludeSharepoint { get; internal set; }
        public bool UseIncludeTeams { get; internal set; }
        public EnableState IncludeTeams { get; internal set; }
        public bool UseMirrorLocalOSTToVHD { get; internal set; }
        /// <summary>
        /// Unlike the EnableState pairs, this value has its own enum type, which shares the
        /// property's name.
        /// </summary>
        public MirrorLocalOSTToVHD MirrorLocalOSTToVHD { get; internal set; }
        public bool UseNumSessionVHDsToKeep { get; internal set; }
        /// <summary>
        /// The type is unsigned, so a negative count cannot be stored.
        /// </summary>
        public uint NumSessionVHDsToKeep { get; internal set; }
        public bool UseOutlookFolderPath { get; internal set; }
        /// <summary>
        /// The path string is stored exactly as given. This class does not check that it exists or
        /// is well formed.
        /// </summary>
        public string OutlookFolderPath { get; internal set; }
        public bool UseRefreshUserPolicy { get; internal set; }
        public EnableState RefreshUserPolicy { get; internal set; }
        public bool UseVHDAccessMode { get; internal set; }
        public VHDAccessMode VHDAccessMode { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "FSLogix Office Container Advanced Settings";
        }

        /// <summary>
        /// The base call must come first and uses the same node, so inherited settings and these
        /// pairs live under one element. On load, the base fills its fields before any of these
        /// pairs is read.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            // Each slash path addresses a child element and its Enabled or Value child. For
            // example, IncludeOfficeActivation/Enabled holds the flag and
            // IncludeOfficeActivation/Value holds the state. In every pair below, the flag line
            // comes before its value line.
            UseIncludeOfficeActivation = RASSerialize.Property(UseIncludeOfficeActivation, bLoad, ref parentNode, "IncludeOfficeActivation/Enabled");
            IncludeOfficeActivation = RASSerialize.Property(IncludeOfficeActivation, bLoad, ref parentNode, "IncludeOfficeActivation/Value");
            UseIncludeOneDrive = RASSerialize.Property(UseIncludeOneDrive, bLoad, ref parentNode, "IncludeOneDrive/Enabled");
            IncludeOneDrive = RASSerialize.Property(IncludeOneDrive, bLoad, ref parentNode, "IncludeOneDrive/Value");
            UseIncludeOneNote = RASSerialize.Property(UseIncludeOneNote, bLoad, ref parentNode, "IncludeOneNote/Enabled");
            IncludeOneNote = RASSerialize.Property(IncludeOneNote, bLoad, ref parentNode, "IncludeOneNote/Value");
            UseIncludeOneNoteUWP = RASSerialize.Property(UseIncludeOneNoteUWP, bLoad, ref parentNode, "IncludeOneNoteUWP/Enabled");
            IncludeOneNoteUWP = RASSerialize.Property(IncludeOneNoteUWP, bLoad, ref parentNode, "IncludeOneNoteUWP/Value");
            UseIncludeOutlook = RASSerialize.Property(UseIncludeOutlook, bLoad, ref parentNode, "IncludeOutlook/Enabled");
            IncludeOutlook = RASSerialize.Property(IncludeOutlook, bLoad, ref parentNode, "IncludeOutlook/Value");
            UseIncludeOutlookPersonalization = RASSerialize.Property(UseIncludeOutlookPersonalization, bLoad, ref parentNode, "IncludeOutlookPersonalization/Enabled");
            IncludeOutlookPersonalization = RASSerialize.Property(IncludeOutlookPersonalization, bLoad, ref parentNode, "IncludeOutlookPersonalization/Value");
            UseIncludeSharepoint = RASSerialize.Property(UseIncludeSharepoint, bLoad, ref parentNode, "IncludeSharepoint/Enabled");
            IncludeSharepoint = RASSerialize.Property(IncludeSharepoint, bLoad, ref parentNode, "IncludeSharepoint/Value");
            UseIncludeTeams = RASSerialize.Property(UseIncludeTeams, bLoad, ref parentNode, "IncludeTeams/Enabled");
            IncludeTeams = RASSerialize.Property(IncludeTeams, bLoad, ref parentNode, "IncludeTeams/Value");
            UseMirrorLocalOSTToVHD = RASSerialize.Property(UseMirrorLocalOSTToVHD, bLoad, ref parentNode, "MirrorLocalOSTToVHD/Enabled");
            // MirrorLocalOSTToVHD and the uint NumSessionVHDsToKeep below go through the same
            // generic Property call as the EnableState pairs; only the value type differs.
            MirrorLocalOSTToVHD = RASSerialize.Property(MirrorLocalOSTToVHD, bLoad, ref parentNode, "MirrorLocalOSTToVHD/Value");
            UseNumSessionVHDsToKeep = RASSerialize.Property(UseNumSessionVHDsToKeep, bLoad, ref parentNode, "NumSessionVHDsToKeep/Enabled");
            NumSessionVHDsToKeep = RASSerialize.Property(NumSessionVHDsToKeep, bLoad, ref parentNode, "NumSessionVHDsToKeep/Value");
            UseOutlookFolderPath = RASSerialize.Property(UseOutlookFolderPath, bLoad, ref parentNode, "OutlookFolderPath/Enabled");
            OutlookFolderPath = RASSerialize.Property(OutlookFolderPath, bLoad, ref parentNode, "OutlookFolderPath/Value");
            UseRefreshUserPolicy = RASSerialize.Property(UseRefreshUserPolicy, bLoad, ref parentNode, "RefreshUserPolicy/Enabled");
            RefreshUserPolicy = RASSerialize.Property(RefreshUserPolicy, bLoad, ref parentNode, "RefreshUserPolicy/Value");
            UseVHDAccessMode = RASSerialize.Property(UseVHDAccessMode, bLoad, ref parentNode, "VHDAccessMode/Enabled");
            VHDAccessMode = RASSerialize.Property(VHDAccessMode, bLoad, ref parentNode, "VHDAccessMode/Value");
        }

        /// <summary>
        /// Copies every setting from other into this instance instead of taking other's reference.
        /// A null other returns at once and leaves this instance untouched.
        /// </summary>
        public void CopyFrom(OfficeContainerAdvancedSettings other)
        {
            if (other == null) return;
            // The base copies the inherited settings first, then the Office-specific pairs below
            // are copied.
            base.CopyFrom(other);
            // Each assignment copies the flag and the value as they are, without checking the
            // flag. For example, if other has UseIncludeTeams false and IncludeTeams set, both
            // land here unchanged. All values are bools, enums, a uint or a string, so no mutable
            // object ends up shared.
            UseIncludeOfficeActivation = other.UseIncludeOfficeActivation;
            IncludeOfficeActivation = other.IncludeOfficeActivation;
            UseIncludeOneDrive = other.UseIncludeOneDrive;
            IncludeOneDrive = other.IncludeOneDrive;
            UseIncludeOneNote = other.UseIncludeOneNote;
            IncludeOneNote = other.IncludeOneNote;
            UseIncludeOneNoteUWP = other.UseIncludeOneNoteUWP;
            IncludeOneNoteUWP = other.IncludeOneNoteUWP;
            UseIncludeOutlook = other.UseIncludeOutlook;
            IncludeOutlook = other.IncludeOutlook;
            UseIncludeOutlookPersonalization = other.UseIncludeOutlookPersonalization;
            IncludeOutlookPersonalization = other.IncludeOutlookPersonalization;
            UseIncludeSharepoint = other.UseIncludeSharepoint;
            IncludeSharepoint = other.IncludeSharepoint;
            UseIncludeTeams = other.UseIncludeTeams;
            IncludeTeams = other.IncludeTeams;
            UseMirrorLocalOSTToVHD = other.UseMirrorLocalOSTToVHD;
            MirrorLocalOSTToVHD = other.MirrorLocalOSTToVHD;
            UseNumSessionVHDsToKeep = other.UseNumSessionVHDsToKeep;
            NumSessionVHDsToKeep = other.NumSessionVHDsToKeep;
            UseOutlookFolderPath = other.UseOutlookFolderPath;
            OutlookFolderPath = other.OutlookFolderPath;
            UseRefreshUserPolicy = other.UseRefreshUserPolicy;
            RefreshUserPolicy = other.RefreshUserPolicy;
            UseVHDAccessMode = other.UseVHDAccessMode;
            VHDAccessMode = other.VHDAccessMode;
        }
    }
}
