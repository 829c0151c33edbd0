/*
 * Holds the location redirection group of a client session policy, with its switch kept on
 * RootNode and its setting on parentNode.
 */
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.LocalDevicesAndResources
{
    public class Location : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; }

        public bool RedirectLocation { get; internal set; }

        internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
        {
            // PushFlg2 is also used by the video capture and WebAuthn groups, each with its own
            // mask.
            Enabled = RASSerialize.PropertyFlag(Enabled, bLoad, ref RootNode, "PushFlg2", 134217728u, true);

            RedirectLocation = RASSerialize.Property(RedirectLocation, bLoad, ref parentNode, "RedirectLocation");
        }

        internal override string GetObjectTableDesc()
            => "RAS Client Policy - Sessions - Location";
    }
}
