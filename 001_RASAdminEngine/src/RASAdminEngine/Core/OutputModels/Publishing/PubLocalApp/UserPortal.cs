/*
 * Maps the web-client local-app settings. Enabled sits on the parent node as EnableHtml5, and the
 * base UseIfAvail flag is exchanged inside an Html5 child.
 */
using RASSerializeLib;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Publishing.PubLocalApp
{
    public class UserPortal : BaseOS
    {
        internal bool UseIfAvailable { get; set; }
        internal override string GetObjectTableDesc() => "Publishing Local Application - Web Client";
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "EnableHtml5");
            XmlNode childNode = parentNode.SelectSingleNode("Html5");
            // Without an Html5 child, only Enabled is read or written.
            if (childNode != null)
            {
                base.Serialize(bLoad, ref childNode);
            }
        }
    }
}
