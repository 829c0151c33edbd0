using RASSerializeLib.Interfaces;
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ConnectionBrokers
{
    /// <summary>
    /// CB global API settings for connection broker (inherits RASBaseGenericDefaultObj)
    /// </summary>
    public class CBAPISettings : RASBaseGenericDefaultObj
    {
        /// <summary>
        /// Stored attribute name for EncryptionCertificateId. Changing it loses existing values.
        /// </summary>
        private const string _EncryptionCertificateIdAttrib = "EncryptionCertID";

        //
        // [Display name]Encryption Certificate Id [Datatype String] Uint  [Category]API Settings [Description]The encryption certificate id
        //
        public UInt32 EncryptionCertificateId { get; internal set; }


        /// <summary>
        /// Type id that marks this object as the connection broker API settings default.
        /// </summary>
        internal override UInt32 GetDefaultType()
        {
            //
            // This is declared as PUBLIC in the IDL
            //
            return (UInt32)RASDefaultObject.ConnectionBrokerAPISettings;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Connection Broker Global API Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // This is the only value this object stores.
            EncryptionCertificateId = RASSerialize.Property(EncryptionCertificateId,
            bLoad,
            ref parentNode,
            _EncryptionCertificateIdAttrib);
        }
    }
}
