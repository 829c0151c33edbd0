/*
 * Let's Encrypt certificate settings, moved to or from XML by Serialize according to bLoad. The
 * constructor creates the email list so that Serialize always has a list to work on. Several
 * properties use XML names that differ from their own.
 */
using RASAdminEngine.Core.Attributes;
using System.Collections.Generic;
using System.Xml;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels
{
    public class LetsEncryptSettings : RASBaseGenericDefaultObj
    {
        [FormatTableView(Order = 0, MinWidthToDisplay = 6)]
        public bool TermsAccepted { get; internal set; }

        [FormatTableView(Order = 1, MinWidthToDisplay = 18)]
        public List<string> ExpirationEmails { get; internal set; }

        [FormatTableView(Order = 2, MinWidthToDisplay = 18)]
        public uint AutoRenewCertBeforeExpirationDays { get; internal set; }

        [FormatTableView(Order = 3, MinWidthToDisplay = 18)]
        public bool Replicate { get; internal set; }

        internal string m_PrivateKey { get; set; }

        internal bool AcmeServerUpdate { get; set; }

        public LetsEncryptSettings()
        {
            // RASSerialize.List works on this list in place and never reassigns it, so the list
            // must exist before Serialize runs.
            ExpirationEmails = new List<string>();
        }

        internal override uint GetDefaultType()
        {
            return 94;
        }

        internal override string GetObjectTableDesc()
        {
            return "Let's Encrypt Settings";
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            // Maps to "LETermsAccepted".
            this.TermsAccepted = RASSerialize.Property<bool>(this.TermsAccepted, bLoad, ref parentNode, "LETermsAccepted");

            // Emails sit under the nested path "EmailAddress/item_0".
            RASSerialize.List(this.ExpirationEmails, bLoad, ref parentNode, "EmailAddress/item_0");

            // The renewal lead time maps to "AcmeExpiryPeriod".
            this.AutoRenewCertBeforeExpirationDays = RASSerialize.Property<uint>(this.AutoRenewCertBeforeExpirationDays, bLoad, ref parentNode, "AcmeExpiryPeriod");

            this.Replicate = RASSerialize.Property<bool>(this.Replicate, bLoad, ref parentNode, "Replicate");

            this.AcmeServerUpdate = RASSerialize.Property<bool>(this.AcmeServerUpdate, bLoad, ref parentNode, "AcmeServerUpdate");

            this.m_PrivateKey = RASSerialize.Property<string>(this.m_PrivateKey, bLoad, ref parentNode, "PrivateKey");
        }

    }
}
