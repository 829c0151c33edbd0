/*
 * Holds the WebAuthn redirection group of a client session policy, with its switch kept on
 * RootNode and its setting on parentNode.
 */
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.LocalDevicesAndResources
{
    public class WebAuthn : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; }

        public bool RedirectWebAuthn { get; internal set; }

        internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
        {
            // Its mask in PushFlg2 differs from those of the location and video capture groups.
            Enabled = RASSerialize.PropertyFlag(Enabled, bLoad, ref RootNode, "PushFlg2", 67108864u, true);

            RedirectWebAuthn = RASSerialize.Property(RedirectWebAuthn, bLoad, ref parentNode, "RedirectWebAuthn");
        }

        internal override string GetObjectTableDesc()
            => "RAS Client Policy - Sessions - WebAuthn";
    }
}
