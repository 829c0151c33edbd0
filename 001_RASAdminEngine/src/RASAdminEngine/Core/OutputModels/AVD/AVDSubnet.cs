/*
 * Holds one subnet of an Azure virtual network; AVDVirtualNetwork fills one from XML for each
 * entry in its subnet list.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AVDSubnet : RASBaseGenericObj
    {
        public string Name { get; internal set; }
        public string AddressPrefix { get; internal set; }
        public string AzureId { get; internal set; }
        internal override string GetObjectTableDesc()
        {
            return "AVD Subnet";
        }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            AzureId = RASSerialize.Property(AzureId, bLoad, ref parentNode, "AzureID", true);
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "Name", true);
            // Read from the lower-case "addressPrefix" element, unlike the other two fields.
            AddressPrefix = RASSerialize.Property(AddressPrefix, bLoad, ref parentNode, "addressPrefix", true);
        }
    }
}
