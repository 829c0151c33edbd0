/*
 * Holds the browser group of a client session policy; Serialize passes bLoad unchanged to each
 * RASSerialize call and stores what it returns back in the property.
 */
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Display
{
    public class Browser : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; }

        public OpenApplicationsIn BrowserOpenIn { get; internal set; }

        internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
        {
            // The on/off switch sits in the PushFlg1 value on RootNode, picked out by this class's
            // own mask.
            Enabled = RASSerialize.PropertyFlag(Enabled, bLoad, ref RootNode, "PushFlg1", 1073741824u, true);

            BrowserOpenIn = RASSerialize.Property(BrowserOpenIn, bLoad, ref parentNode, "OpenIn");
        }

        internal override string GetObjectTableDesc()
            => "RAS Client Policy - Sessions - Browser";
    }
}
