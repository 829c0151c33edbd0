/*
 * Maps the Linux local-app settings. Enabled sits on the parent node as EnableLinux, and the base
 * UseIfAvail flag is exchanged inside a Linux child.
 */
using RASSerializeLib;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Publishing.PubLocalApp
{
    public class Linux : BaseOS
    {
        internal bool UseIfAvailable { get; set; }
        internal override string GetObjectTableDesc() => "Publishing Local Application - Linux";
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "EnableLinux");
            XmlNode childNode = parentNode.SelectSingleNode("Linux");
            // Without a Linux child, only Enabled is read or written.
            if (childNode != null)
            {
                base.Serialize(bLoad, ref childNode);
            }
        }
    }
}
