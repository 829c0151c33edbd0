/*
 * Describes an Azure resource group as a virtual list object, with its provider ID, name, location
 * and Azure ID serialized from XML.
 */
using RASAdminEngine.Core.Attributes;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AVDResourceGroup : VirtualRASListObj
    {
        /// <summary>
        /// The name of the resource group, this is used for display.
        /// </summary>
        [FormatTableView(1, 18)]
        public string Name { get; internal set; }
        [FormatTableView(2, 18)]
        public string Location { get; internal set; }
        [FormatTableView(0, 12)]
        public string AzureId { get; internal set; }
        public AVDResourceGroup()
        {
        }
        internal override uint GetDBTableID()
        {
            return 2016;
        }
        internal override string GetObjectTableDesc()
        {
            return "AVD Resource Group";
        }
        /// <summary>
        /// Does nothing, because no default settings apply to a resource group.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            return;
        }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The inherited provider ID comes from ProviderID; this is the only call here without
            // the trailing true argument.
            m_ProviderId = RASSerialize.Property(m_ProviderId, bLoad, ref parentNode, "ProviderID");
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "name", true);
            Location = RASSerialize.Property(Location, bLoad, ref parentNode, "location", true);
            AzureId = RASSerialize.Property(AzureId, bLoad, ref parentNode, "AzureID", true);
        }
    }
}
