/*
 * Describes one SAML identity provider: general settings, the provider's own endpoints and
 * certificate, and the service-provider side hosted by this system. It also holds a set of
 * attribute mappings. Serialize runs the general, IDP and SP sections in that order on one node,
 * then hands the "Attributes" child node to SAMLIDPAttributes. On load the four SP endpoint
 * strings are not read; they are rebuilt from Host and the object Id. UpdateAttribute selects one
 * of five attribute slots by type and applies only the arguments that are not null.
 */
using RASAdminEngine.Core.Exceptions;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class SAMLIDP : RASListObj
    {
        public bool Enabled { get; internal set; }
        /// <summary>
        /// Hides the base Name and SiteId but stores through the base fields m_Name and m_SiteId,
        /// so base code reading those fields sees the same values.
        /// </summary>
        public new string Name { get { return m_Name; } internal set { m_Name = value; } }
        public new uint SiteId { get { return m_SiteId; } internal set { m_SiteId = value; } }
        public string Description { get; internal set; }
        public uint ThemeId { get; internal set; }

        #region IDP
        public string IDPEntityID { get; internal set; }
        public string IDPCertificate { get; internal set; }
        public string LogonURL { get; internal set; }
        public string LogoutURL { get; internal set; }
        public bool AllowUnencryptedAssertion { get; internal set; }
        #endregion

        #region SP
        public string Host { get; internal set; }
        public string SPEntityID { get; internal set; }
        public string SPReplyURL { get; internal set; }
        public string SPLogonURL { get; internal set; }
        public string SPLogoutURL { get; internal set; }
        public string SPCertificate { get; internal set; }
        /// <summary>
        /// Internal only; stored and read under the "SPPrivateKey" element.
        /// </summary>
        internal string m_SPPrivateKey { get; set; }
        #endregion

        public SAMLIDPAttributes Attributes { get; internal set; }

        public SAMLIDP()
        {
            // Created here so GetAttributeByType and Serialize always have a container to work on.
            Attributes = new SAMLIDPAttributes();
        }

        #region internal methods
        /// <summary>
        /// A null argument means "leave unchanged", so callers can update one field at a time.
        /// </summary>
        internal void UpdateAttribute(AttributeType? type, bool? enabled, string ADAttr, string SAMLIDPAttr)
        {
            // Throws before any change when type is null or not one of the five known values.
            var attr = GetAttributeByType(type);

            attr.Enabled = enabled ?? attr.Enabled;

            if (ADAttr != null)
            {
                // Only the Custom slot may change its AD attribute; the others keep the names
                // fixed in the SAMLIDPAttributes constructor. Enabled has already been applied
                // when this throws.
                if (type != AttributeType.Custom)
                    throw new RASInputModelValidationException(ResourceName.IDS_CANNOT_MODIFY_PARAMETER_OF_TYPE, new object[] { "ADAttribute", type });
                else
                    attr.ADAttribute = ADAttr;
            }
            if (SAMLIDPAttr != null)
                attr.SAMLAttribute = SAMLIDPAttr;
        }
        /// <summary>
        /// A null type reaches the default branch and throws the "type has not been set" validation
        /// error.
        /// </summary>
        private SAMLIDPAttribute GetAttributeByType(AttributeType? type)
        {
            switch (type)
            {
                case AttributeType.UserPrincipalName:
                    return Attributes.UserPrincipalName;
                case AttributeType.ImmutableID:
                    return Attributes.ImmutableID;
                case AttributeType.SID:
                    return Attributes.SID;
                case AttributeType.sAMAccountName:
                    return Attributes.sAMAccountName;
                case AttributeType.Custom:
                    return Attributes.Custom;
                default:
                    throw new RASInputModelValidationException(ResourceName.IDS_ATTRIBUTE_TYPE_HAS_NOT_BEEN_SET);
            }
        }
        /// <summary>
        /// The fixed table ID returned here is passed to LinksList in SerializeGeneral.
        /// </summary>
        internal override uint GetDBTableID()
        {
            return 81;
        }
        internal override string GetObjectTableDesc()
        {
            return "ID Provider";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            SerializeGeneral(bLoad, ref parentNode);
            SerializeIDP(bLoad, ref parentNode);
            SerializeSP(bLoad, ref parentNode);


            // A missing "Attributes" node is skipped, so on load the constructor defaults stay in
            // place.
            var attributesNode = parentNode.SelectSingleNode("Attributes");

            if (attributesNode != null)
                Attributes.Serialize(bLoad, ref attributesNode);
        }

        internal void SerializeGeneral(bool bLoad, ref XmlNode parentNode)
        {
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled", true);
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "Name", true);
            Description = RASSerialize.Property(Description, bLoad, ref parentNode, "Description", true);

            // LinksList is keyed by this table ID, site and object Id. The callback reads or
            // writes ThemeId through the IDProviderToTheme link.
            new LinksList(bLoad, ref parentNode, GetDBTableID(), m_SiteId, m_Id, (x) =>
            {
                ThemeId = x.Serialize(ThemeId, RASLinksObject.IDProviderToTheme);
            });
        }

        internal void SerializeIDP(bool bLoad, ref XmlNode parentNode)
        {
            IDPEntityID = RASSerialize.Property(IDPEntityID, bLoad, ref parentNode, "IDPEntityID", true);
            // IDPCertificate is stored under "IDPPublicKey", and the logon and logout URLs under
            // SignOnUrl and SignOutUrl.
            IDPCertificate = RASSerialize.Property(IDPCertificate, bLoad, ref parentNode, "IDPPublicKey", true);

            LogonURL = RASSerialize.Property(LogonURL, bLoad, ref parentNode, "SignOnUrl", true);
            LogoutURL = RASSerialize.Property(LogoutURL, bLoad, ref parentNode, "SignOutUrl", true);
            // The element name is used exactly as spelled here, so it must match the stored XML.
            AllowUnencryptedAssertion = RASSerialize.Property(AllowUnencryptedAssertion, bLoad, ref parentNode, "AllowUnEncrpytAssert", true);

        }

        internal void SerializeSP(bool bLoad, ref XmlNode parentNode)
        {
            Host = RASSerialize.Property(Host, bLoad, ref parentNode, "HostName", true);

            if (bLoad)
            {
                SPEntityID = $"http://{Host}/RASHTML5Gateway/sso/idp_{m_Id}/metadata.xml";
                SPReplyURL = $"http://{Host}/RASHTML5Gateway/sso/idp_{m_Id}/assert";
                SPLogonURL = $"http://{Host}/RASHTML5Gateway/sso/idp_{m_Id}/login";
                SPLogoutURL = $"http://{Host}/RASHTML5Gateway/sso/idp_{m_Id}/logout";
            }

            SPCertificate = RASSerialize.Property(SPCertificate, bLoad, ref parentNode, "SPPublicKey", true);
            m_SPPrivateKey = RASSerialize.Property(m_SPPrivateKey, bLoad, ref parentNode, "SPPrivateKey", true);
        }

        /// <summary>
        /// Intentionally empty; no overridden settings are loaded for this object.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
        }
        #endregion
    }
}
