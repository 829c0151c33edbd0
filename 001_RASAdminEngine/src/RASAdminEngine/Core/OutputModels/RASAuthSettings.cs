/*
 * Holds a site's default authentication settings, identified by
 * RASDefaultObject.AuthenticationSettings: the authentication type, domain handling, NetBIOS
 * credential forcing, replication and an optional change-password URL. Serialize maps each value
 * to its XML key in one pass used for both load and save. SiteId maps to the base m_SiteId field.
 */
using RASAdminEngine.Core.Attributes;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class RASAuthSettings : RASBaseGenericDefaultObj
    {
        [FormatTableView((uint)ETableViewOrder.Order1, (uint)ETableViewGroups.Authentication)]
        public AuthenticationTypes AuthType { get; internal set; }

        [FormatTableView((uint)ETableViewOrder.Order2, (uint)ETableViewGroups.Generic)]
        public bool AllTrustedDomains { get; internal set; }

        [FormatTableView((uint)ETableViewOrder.Order3, (uint)ETableViewGroups.Security)]
        public string Domain { get; internal set; }

        /// <summary>
        /// UseClientDomain and the settings below carry no FormatTableView attribute, though
        /// Serialize still stores them.
        /// </summary>
        public bool UseClientDomain { get; internal set; }

        public bool ForceNetBIOSCreds { get; internal set; }

        public bool ReplicateSettings { get; internal set; }

        /// <summary>
        /// UseChangePasswordURL and ChangePasswordURL are stored independently, so the URL is kept
        /// even when the flag is off.
        /// </summary>
        public bool UseChangePasswordURL { get; internal set; }

        public string ChangePasswordURL { get; internal set; }

        [FormatTableView((uint)ETableViewOrder.Order0, (uint)ETableViewGroups.Identity)]
        public uint SiteId
        {
            get { return m_SiteId; }
            internal set { m_SiteId = value; }
        }

        internal override uint GetDefaultType()
        {
            return (uint)RASDefaultObject.AuthenticationSettings;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Authentication Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // AuthType goes through Property as its enum type. Property names differ from keys:
            // UseClientDomain, for example, is stored under XML_STR_UserDomain.
            AuthType = RASSerialize.Property<AuthenticationTypes>(AuthType, bLoad, ref parentNode, Defines.XML_STR_ConnAuthType);
            AllTrustedDomains = RASSerialize.Property<bool>(AllTrustedDomains, bLoad, ref parentNode, Defines.XML_STR_AllDomains);
            Domain = RASSerialize.Property<string>(Domain, bLoad, ref parentNode, Defines.XML_STR_Domain);
            UseClientDomain = RASSerialize.Property<bool>(UseClientDomain, bLoad, ref parentNode, Defines.XML_STR_UserDomain);
            ForceNetBIOSCreds = RASSerialize.Property<bool>(ForceNetBIOSCreds, bLoad, ref parentNode, Defines.XML_STR_ForceNetBIOS);
            ReplicateSettings = RASSerialize.Property<bool>(ReplicateSettings, bLoad, ref parentNode, Defines.XML_STR_Replicate);
            UseChangePasswordURL = RASSerialize.Property<bool>(UseChangePasswordURL, bLoad, ref parentNode, Defines.XML_STR_UseChangePwdURL);
            ChangePasswordURL = RASSerialize.Property<string>(ChangePasswordURL, bLoad, ref parentNode, Defines.XML_STR_ChangePwdURL);
        }
    }
}
