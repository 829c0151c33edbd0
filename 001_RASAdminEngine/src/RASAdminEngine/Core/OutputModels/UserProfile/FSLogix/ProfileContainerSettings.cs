/*
 * Profile container settings: the base container settings, a folder block (customization flag,
 * common-folder exclusions, include and exclude lists) and a nested advanced block. Serialize
 * finds each block as its own node and skips any block that is absent.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
    public class ProfileContainerSettings : ContainerSettings
    {
        [FormatTableView(2, 6)]
        public bool CustomizeProfileFolders { get; internal set; }
        [FormatTableView(3, 30)]
        public ExcludeCommonFolders ExcludeCommonFolders { get; internal set; }
        public List<string> FolderInclusionList { get; internal set; }
        public List<FolderExclusion> FolderExclusionList { get; internal set; }
        public ProfileContainerAdvancedSettings AdvancedSettings { get; internal set; }

        /// <summary>
        /// Starting with empty lists and an advanced object keeps all three non-null even when the
        /// XML lacks the blocks that would fill them.
        /// </summary>
        public ProfileContainerSettings()
        {
            FolderInclusionList = new List<string>();
            FolderExclusionList = new List<FolderExclusion>();
            AdvancedSettings = new ProfileContainerAdvancedSettings();
        }

        internal override string GetObjectTableDesc()
        {
            return "FSLogix Profile Container Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            // The .// path finds FolderSett at any depth below parentNode, whereas AdvancedSett
            // below must be a direct child. If FolderSett is missing, all four folder values keep
            // what they held.
            XmlNode folder_Settings = parentNode.SelectSingleNode(".//FolderSett");
            if (folder_Settings != null)
            {
                CustomizeProfileFolders = RASSerialize.Property(CustomizeProfileFolders, bLoad, ref folder_Settings, "CustomizeProfileFolders");
                ExcludeCommonFolders = RASSerialize.Property(ExcludeCommonFolders, bLoad, ref folder_Settings, "ExcludeCommonFolders");
                // The include list is replaced by the call's return value. The exclusion call's
                // return value is not assigned, so FolderExclusionList keeps the same list
                // instance.
                FolderInclusionList = RASSerialize.CSVList(FolderInclusionList, bLoad, ref folder_Settings, "IncludeFolders");
                RASSerialize.List(FolderExclusionList, bLoad, ref folder_Settings, XMLName: "ExcludeFolders/ExcludeFolder_0");
            }

            XmlNode adv_Settings = parentNode.SelectSingleNode("AdvancedSett");
            if (adv_Settings != null) AdvancedSettings.Serialize(bLoad, ref adv_Settings);
        }

        public void CopyFrom(ProfileContainerSettings other)
        {
            if (other == null) return;
            base.CopyFrom(other);
            CustomizeProfileFolders = other.CustomizeProfileFolders;
            ExcludeCommonFolders = other.ExcludeCommonFolders;
            // Both lists are assigned by reference, so afterwards this object and other hold the
            // same list instances, and a change made through either shows in both.
            // AdvancedSettings, by contrast, is copied field by field.
            FolderInclusionList = other.FolderInclusionList;
            FolderExclusionList = other.FolderExclusionList;
            AdvancedSettings.CopyFrom(other.AdvancedSettings);
        }
    }
}
