/*
 * Office container settings: the shared container settings from the base class, plus a nested
 * block of advanced settings read from or written to an AdvancedSett child node.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
    public class OfficeContainerSettings : ContainerSettings
    {
        [FormatTableView(uint.MaxValue, 0)]
        public OfficeContainerAdvancedSettings AdvancedSettings { get; internal set; }

        public OfficeContainerSettings()
        {
            AdvancedSettings = new OfficeContainerAdvancedSettings();
        }

        internal override string GetObjectTableDesc()
        {
            return "FSLogix Office Container Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            // This path matches only a direct child named AdvancedSett. When that child is absent
            // the advanced block is skipped, so on load AdvancedSettings keeps its constructor
            // defaults.
            XmlNode adv_Settings = parentNode.SelectSingleNode("AdvancedSett");
            if (adv_Settings != null) AdvancedSettings.Serialize(bLoad, ref adv_Settings);
        }

        public void CopyFrom(OfficeContainerSettings other)
        {
            if (other == null) return;
            base.CopyFrom(other);
            // Copies into the existing AdvancedSettings object field by field instead of taking
            // other's reference.
            AdvancedSettings.CopyFrom(other.AdvancedSettings);
        }   
    }
}
