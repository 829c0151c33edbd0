/*
 * Maps the Android local-app settings. Enabled sits on the parent node as EnableAndroid, and the
 * base UseIfAvail flag is exchanged inside a Droid child.
 */
using RASSerializeLib;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Publishing.PubLocalApp
{
    public class Android : BaseOS
    {
        internal bool UseIfAvailable { get; set; }

        internal override string GetObjectTableDesc() => "Publishing Local Application - Android";
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "EnableAndroid");
            XmlNode childNode = parentNode.SelectSingleNode("Droid");
            // Without a Droid child, only Enabled is read or written.
            if (childNode != null)
            {
                base.Serialize(bLoad, ref childNode);
            }
        }
    }
}
