/*
 * Maps the Mac local-app settings. Enabled sits on the parent node as EnableMac, and the base
 * UseIfAvail flag is exchanged inside a Mac child.
 */
using RASSerializeLib;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Publishing.PubLocalApp
{
    public class Mac : BaseOS
    {
        internal bool UseIfAvailable { get; set; }
        internal override string GetObjectTableDesc() => "Publishing Local Application - Mac";
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {            
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "EnableMac");
            XmlNode childNode = parentNode.SelectSingleNode("Mac");
            // Without a Mac child, only Enabled is read or written.
            if (childNode != null)
            {
                base.Serialize(bLoad, ref childNode);
            }
        }
    }
}
