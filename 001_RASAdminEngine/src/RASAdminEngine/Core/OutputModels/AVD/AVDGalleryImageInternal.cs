/*
 * Base data of a gallery image: its name, publisher and a list of AVDImageVersion entries. The
 * list is created in the constructor, so it is not null on a new object. Serialize handles the
 * versions first and then the ImageName and Publisher elements.
 */
using RASSerializeLib.Interfaces;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AVDGalleryImageInternal : RASBaseGenericObj
    {
        internal string m_Image { get; set; }
        internal string m_Publisher { get; set; }
        internal List<AVDImageVersion> m_Versions { get; set; }

        public AVDGalleryImageInternal()
        {
            m_Versions = new List<AVDImageVersion>();
        }

        internal override string GetObjectTableDesc()
        {
            return "AVD Gallery Image";
        }
        internal override void LoadOverriddenSetings(IRemoteSettings session) { }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Without a Versions child the list is left unchanged, which is empty on a new object.
            // Otherwise its entries go through RASSerialize.List under the item_0 element name.
            XmlNode veNode = parentNode.SelectSingleNode("Versions");
            if (veNode != null)                
                RASSerialize.List(m_Versions, bLoad, ref veNode, "item_0", 0, false);
            m_Image = RASSerialize.Property(m_Image, bLoad, ref parentNode, "ImageName");
            m_Publisher = RASSerialize.Property(m_Publisher, bLoad, ref parentNode, "Publisher");
        }
    }
}
