/*
 * Base for AVD VM image entries that holds a name and an Azure identifier, moving both through the
 * shared serializer under the AzureID and Name keys; subclasses add only their table description.
 */
using System.Xml;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public abstract class AVDVMImageGenericObj : RASBaseGenericObj
    {
        [FormatTableView(1, 24)]
        public string Name { get; internal set; }

        [FormatTableView(0, 12)]
        public string AzureId { get; internal set; }

        public AVDVMImageGenericObj()
        {
        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            AzureId = RASSerialize.Property(AzureId, bLoad, ref parentNode, "AzureID");
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "Name");
        }
    }
}
