/*
 * Describes an AVD image gallery by name, resource group and Azure id. Serialize maps these to the
 * AzureID, Name and ResourceGroup XML children, and LoadOverriddenSetings does nothing for this
 * type.
 */
using RASAdminEngine.Core.Attributes;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AVDGallery : RASBaseGenericObj
    {
        [FormatTableView(0, 12)]
        public string Name { get; internal set; }
        [FormatTableView(1, 12)]
        public string ResourceGroup { get; internal set; }
        [FormatTableView(2, 12)]
        public string AzureId { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "AVD Gallery";
        }
        internal override void LoadOverriddenSetings(IRemoteSettings session) { }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            AzureId = RASSerialize.Property(AzureId, bLoad, ref parentNode, "AzureID");
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "Name");
            ResourceGroup = RASSerialize.Property(ResourceGroup, bLoad, ref parentNode, "ResourceGroup");
        }
    }
}
