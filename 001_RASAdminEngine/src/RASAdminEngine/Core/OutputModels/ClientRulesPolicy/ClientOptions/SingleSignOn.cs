/*
 * Holds the single sign-on page: Enabled as bit 0x00000100 of PushFlg2, the ForceThirdPartySSO
 * switch, and the SSOProvGUID string.
 */
using RASSerializeLib;
using System;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions
{
    public class SingleSignOn : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; } = false;   // this is the first flag on this page

        public bool ForceThirdPartySSO { get; internal set; } = false;
        /// <summary>
        /// SSOProvGUID is kept as plain text with no initializer, so it is null until loaded;
        /// nothing here checks that it parses as a GUID.
        /// </summary>
        public string SSOProvGUID { get; internal set; }

        internal void Serialize(bool bLoad, ref System.Xml.XmlNode RootNode, ref System.Xml.XmlNode parentNode)
        {
            this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg2", 0x00000100u, true);
            this.ForceThirdPartySSO = RASSerialize.Property<bool>(this.ForceThirdPartySSO, bLoad, ref parentNode, "ForceThirdPartySSO", true);
            this.SSOProvGUID = RASSerialize.Property<string>(this.SSOProvGUID, bLoad, ref parentNode, "SSOProvGUID", true);
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Client Options - Single Sign-On";
        }

        /// <summary>
        /// Not supported; callers must go through the three-argument overload.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            throw new NotSupportedException();
        }
    }
}
