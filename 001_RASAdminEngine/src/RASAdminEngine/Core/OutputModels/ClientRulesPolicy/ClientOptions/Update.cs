/*
 * Holds the update page: Enabled as bit 0x00000040 of PushFlg2, CheckForUpdateOnLaunch, the update
 * XML address for the main client, and a client type plus XML address for the AVD client.
 */
using RASSerializeLib;
using System;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions
{
    public class Update : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; } = false;   // this is the first flag on this page

        public bool CheckForUpdateOnLaunch { get; internal set; } = false;
        /// <summary>
        /// Both address strings start as null and are stored as given; nothing here validates them.
        /// </summary>
        public string UpdateClientXmlUrl { get; internal set; } = null;

        public AVDClientType UpdateAVDClientType { get; internal set; }
        public string UpdateAVDClientXMLURL { get; internal set; } = null;

        internal void Serialize(bool bLoad, ref System.Xml.XmlNode RootNode, ref System.Xml.XmlNode parentNode)
        {
            this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg2", 0x00000040u, true);
            this.CheckForUpdateOnLaunch = RASSerialize.Property<bool>(this.CheckForUpdateOnLaunch, bLoad, ref parentNode, "CheckForUpdateOnLaunch", true);
            // UpdateClientXmlUrl is written under UpdateClientXMLURL. XML element names are
            // case-sensitive, so that exact spelling must be kept.
            this.UpdateClientXmlUrl = RASSerialize.Property<string>(this.UpdateClientXmlUrl, bLoad, ref parentNode, "UpdateClientXMLURL", true);
            this.UpdateAVDClientType = RASSerialize.Property<AVDClientType>(this.UpdateAVDClientType, bLoad, ref parentNode, "UpdateAVDClientType", true);
            // The AVD address is stored under UpdateWVDClientXMLURL, an element name that differs
            // from the property.
            this.UpdateAVDClientXMLURL = RASSerialize.Property<string>(this.UpdateAVDClientXMLURL, bLoad, ref parentNode, "UpdateWVDClientXMLURL", true);
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Client Options - Update";
        }

        /// <summary>
        /// Not supported; use the overload that also takes RootNode.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            throw new NotSupportedException();
        }
    }
}
