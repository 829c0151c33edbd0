/*
 * Maps the iOS local-app settings. Enabled sits on the parent node as EnableIOS, and the base
 * UseIfAvail flag is exchanged inside an IOS child.
 */
using RASSerializeLib;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Publishing.PubLocalApp
{
    public class iOS : BaseOS
    {
        internal bool UseIfAvailable { get; set; }
        internal override string GetObjectTableDesc() => "Publishing Local Application - iOS";
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "EnableIOS");
            XmlNode childNode = parentNode.SelectSingleNode("IOS");
            // Without an IOS child, only Enabled is read or written.
            if (childNode != null)
            {
                base.Serialize(bLoad, ref childNode);
            }
        }
    }
}
