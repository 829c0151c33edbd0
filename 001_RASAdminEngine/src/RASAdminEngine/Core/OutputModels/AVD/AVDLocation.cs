/*
 * Describes an Azure location as a virtual list object whose name and display names come from XML.
 * Its resource type is set only through the constructor or the setter.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AVDLocation : VirtualRASListObj
    {
        [FormatTableView(0, 18)]
        public string Name { get; set; }
        [FormatTableView(1, 18)]
        public string DisplayName { get; set; }
        /// <summary>
        /// Wraps the inherited m_ResourceType; Serialize never touches it.
        /// </summary>
        [FormatTableView(2, 24)]
        public ResourceType ResourceType { get { return m_ResourceType; } set { m_ResourceType = value; } }
        internal string RegionalDisplayName { get; set; }
        public AVDLocation()
        {
        }
        public AVDLocation(ResourceType resourceType)
        {
            ResourceType = resourceType;
        }
        internal override uint GetDBTableID()
        {
            return 2017;
        }
        internal override string GetObjectTableDesc()
        {
            return "AVD Location";
        }
        /// <summary>
        /// Does nothing, because a location has no overridable settings to load.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            return;
        }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "Name", true);
            DisplayName = RASSerialize.Property(DisplayName, bLoad, ref parentNode, "DisplayName", true);
            // RegionalDisplayName is serialized, but it is internal and so not part of the public
            // shape.
            RegionalDisplayName = RASSerialize.Property(RegionalDisplayName, bLoad, ref parentNode, "RegionalDisplayName", true);
        }
    }
}
