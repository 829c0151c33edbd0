/*
 * Describes an Azure virtual network as a virtual list object with an Azure ID, a name and a list
 * of subnets, all serialized from XML.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AVDVirtualNetwork : VirtualRASListObj
    {
        [FormatTableView(1, 18)]
        public string Name { get; internal set; }
        public List<AVDSubnet> Subnets { get; internal set; }
        [FormatTableView(0, 18)]
        public string AzureId { get; internal set; }
        public AVDVirtualNetwork()
        {
            // Starts empty, so a network without a subnets element still has a usable list.
            Subnets = new List<AVDSubnet>();
        }
        internal override uint GetDBTableID()
        {
            return 2020;
        }
        internal override string GetObjectTableDesc()
        {
            return "AVD Virtual Network";
        }
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            return;
        }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            AzureId = RASSerialize.Property(AzureId, bLoad, ref parentNode, "AzureID", true);
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "Name", true);
            // Subnets sit under a "subnets" child with entries at "item_0"; when that child is
            // missing, the list is left as it is.
            XmlNode subnetsNode = parentNode.SelectSingleNode("subnets");
            if (subnetsNode != null)
                RASSerialize.List(Subnets, bLoad, ref subnetsNode, "item_0", 0, false, null, null);
        }
    }
}
