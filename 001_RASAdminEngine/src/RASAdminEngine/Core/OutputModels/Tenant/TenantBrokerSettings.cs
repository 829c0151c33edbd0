/*
 * Holds tenant broker defaults and exchanges them with XML. The secret key arrives encrypted in
 * encSecretKey and becomes readable in TenantBrokerSecretKey only after
 * DecryptTenantBrokerSecretKey runs, so callers load first and decrypt second. Saving writes
 * encSecretKey; Serialize never touches the plain-text property.
 */
using System;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;

using RASSerializeLib;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels.Tenant
{
    /// <summary>
    /// Tenant broker default settings (applies to all tenants).
    /// </summary>
    public class TenantBrokerSettings : RASAdminEngine.Core.OutputModels.RASBaseGenericDefaultObj
    {
        /// <summary>
        /// Gets Tenant Broker's address.
        /// </summary>
        [FormatTableView(FormatKey = TableViewEnum.FormatA, Width = 18)]
        public string BrokerAddress { get; internal set; }

        /// <summary>
        /// Gets if license information is hidden.
        /// </summary>
        [FormatTableView(FormatKey = TableViewEnum.FormatB, Width = 6)]
        public bool HideBillingInfo { get; internal set; } = false;

        public bool OverrideAddress { get; internal set; } = false;

        public string TenantBrokerSecretKey { get; internal set; }

        public string TenantDomain { get; internal set; }

        public bool AllowRegistrationWithSecretKey { get; internal set; } = false;

        /// <summary>
        /// Base64 text of the encrypted key, as held in the TenantBrokerSecretKey tag. It is the
        /// input to DecryptTenantBrokerSecretKey.
        /// </summary>
        internal string encSecretKey { get; set; }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            BrokerAddress = RASSerialize.Property(BrokerAddress, bLoad, ref parentNode, "BrokerAddress", false);
            HideBillingInfo = RASSerialize.Property(HideBillingInfo, bLoad, ref parentNode, "HideLicenseInfoEx", false);            
            OverrideAddress = RASSerialize.Property(OverrideAddress, bLoad, ref parentNode, "OverwriteAddress", false);
            // The tag named TenantBrokerSecretKey fills encSecretKey, not the public property with
            // the same name.
            encSecretKey = RASSerialize.Property(encSecretKey, bLoad, ref parentNode, "TenantBrokerSecretKey", false);              
            TenantDomain = RASSerialize.Property(TenantDomain, bLoad, ref parentNode, "TenantDomain", false);
            // AllowRegistrationWithSecretKey is read from and written to the UseTenantBroker tag.
            // HideBillingInfo uses HideLicenseInfoEx and OverrideAddress uses OverwriteAddress.
            AllowRegistrationWithSecretKey = RASSerialize.Property(AllowRegistrationWithSecretKey, bLoad, ref parentNode, "UseTenantBroker", false);
        }

        /// <summary>
        /// Decrypts tenant broker secret key.
        /// </summary>
        /// <param name="remoteSettings">User's settings instance</param>
        internal void DecryptTenantBrokerSecretKey(IRemoteSettings remoteSettings)
        {
            // The base64 text is decoded and then decrypted using remoteSettings. A malformed
            // string or a failed decryption goes to the catch. If encSecretKey is null or empty,
            // nothing runs and TenantBrokerSecretKey keeps its previous value.
            try
            {
                // Decrypt tenant broker secret key.
                if (!string.IsNullOrEmpty(encSecretKey))
                    TenantBrokerSecretKey = Cryptography.DecryptString(remoteSettings, System.Convert.FromBase64String(encSecretKey), true);
            }
            catch (Exception)
            {
                // Any failure leaves an empty key instead of throwing, so callers get the same
                // result for a failed decryption as for an empty key.
                TenantBrokerSecretKey = string.Empty;                
            }                         
        }

        /// <summary>
        /// Empty here, so nothing is applied on top of the serialized defaults.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
        }

        internal override string GetObjectTableDesc() => "Tenant Broker Default Settings";

        /// <summary>
        /// Returns the fixed value 49, distinct from TenantBroker's 45.
        /// </summary>
        internal override uint GetDefaultType() => 49;
    }
}
