/*
 * Holds one RADIUS server configuration: address, port, password encoding, retries, timeout, type
 * name, two flags, a secret, and a list of RadiusAttrInfo entries. Serialize maps each scalar to
 * its own XML tag and hands the attribute list to RASSerialize.List under "Attr/attr0000".
 * TwoFactorAuthSetting keeps five separate instances of this class, each filled from a different
 * provider node. Hashing covers the scalars and the list object. Ordering covers the scalars only.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml;

using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.OutputModels
{   
    /// <summary>
    /// Radius output settings
    /// </summary>
    public class RadiusSettings : RASBaseGenericObj, IComparable<RadiusSettings>
    {
        /// <summary>
        /// Radius server address
        /// </summary>
        public string Server { get; internal set; }
        /// <summary>
        /// Radius server port
        /// </summary>
        public uint Port { get; internal set; }
        /// <summary>
        /// Radius password encoding
        /// </summary>
        public PasswordEncoding PasswordEncoding { get; internal set; }
        /// <summary>
        /// Radius retries
        /// </summary>
        public uint Retries { get; internal set; }
        /// <summary>
        /// Radius timeout
        /// </summary>
        public uint Timeout { get; internal set; }
        /// <summary>
        /// Radius type
        /// </summary>
        public string TypeName { get; internal set; }
        /// <summary>
        /// Username only
        /// </summary>
        public bool UsernameOnly { get; internal set; }
        /// <summary>
        /// Forwards 1st password to AD
        /// </summary>
        public bool ForwardFirstPwdToAD { get; internal set; }
        /// <summary>
        /// Radius settings
        /// </summary>
        public List<RadiusAttrInfo> AttributeInfoList { get; internal set; }

        /// <summary>
        /// Kept internal, but it still takes part in Serialize (tag "Secret"), in hashing and in
        /// comparison.
        /// </summary>
        internal string SecretKey { get; set; }

        public RadiusSettings() : base() 
        {
            // The list is created empty so that Serialize and RemoveAttrSetting can use it without
            // a null check.
            AttributeInfoList = new List<RadiusAttrInfo>();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Radius values
            Server = RASSerialize.Property(Server, bLoad, ref parentNode, "Server");
            // Every scalar follows the same pattern: pass the current value, keep the returned
            // one, keyed by the XML tag named last.
            Port = RASSerialize.Property(Port, bLoad, ref parentNode, "Port");
            PasswordEncoding = RASSerialize.Property(PasswordEncoding, bLoad, ref parentNode, "PwdEnc");
            Retries = RASSerialize.Property(Retries, bLoad, ref parentNode, "Retries");
            SecretKey = RASSerialize.Property(SecretKey, bLoad, ref parentNode, "Secret");
            Timeout = RASSerialize.Property(Timeout, bLoad, ref parentNode, "Timeout");
            TypeName = RASSerialize.Property(TypeName, bLoad, ref parentNode, "TypeName");
            UsernameOnly = RASSerialize.Property(UsernameOnly, bLoad, ref parentNode, "UsernameOnly");
            // The tag text differs from the property name here: ForwardFirstPwdToAD is stored as
            // "Fwd1stPwd2Ad".
            ForwardFirstPwdToAD = RASSerialize.Property(ForwardFirstPwdToAD, bLoad, ref parentNode, "Fwd1stPwd2Ad");

            // Radius attributes
            RASSerialize.List(AttributeInfoList, bLoad, ref parentNode, "Attr/attr0000");
        }

        /// <summary>
        /// Shares table id 23 with SafeNetSettings, TOTPSettings and TwoFactorAuthSetting.
        /// </summary>
        internal override uint GetDBTableID() { return 23u; }

        public override int GetHashCode()
        {
            // Null strings are replaced on the object itself before hashing. Calling GetHashCode
            // therefore turns a null Server, TypeName or SecretKey into an empty string.
            Server = Server ?? string.Empty;
            TypeName = TypeName ?? string.Empty;
            SecretKey = SecretKey ?? string.Empty;

            // List<T> does not override GetHashCode, so the AttributeInfoList term depends on the
            // list instance, not on the entries it holds.
            return base.GetHashCode() ^ Server.GetHashCode() ^ Port.GetHashCode() ^ PasswordEncoding.GetHashCode() ^ Retries.GetHashCode()
                ^ Timeout.GetHashCode() ^ TypeName.GetHashCode() ^ UsernameOnly.GetHashCode() ^ ForwardFirstPwdToAD.GetHashCode()
                ^ AttributeInfoList.GetHashCode() ^ SecretKey.GetHashCode();
        }

        internal override string GetObjectTableDesc() { return "Radius settings of Secondary level authentication settings."; }

        /// <summary>
        /// Removes radius attribute setting / throws exceptions if parameters are invalid
        /// </summary>
        /// <returns>Success</returns>
        internal bool RemoveAttrSetting(RadiusAttrInfo attrInfo)
        {
            // A null argument returns false without throwing. An entry that is missing from the
            // list throws instead.
            if (attrInfo == null) return false;
            // Contains and Remove go through the Equals that RadiusAttrInfo inherits. Whether a
            // separate instance with equal fields matches depends on that Equals.
            if (!AttributeInfoList.Contains(attrInfo)) throw new RASOperationException("Radius attribute could not be removed. Radius attribute does not exist in list.", RASErrorCategory.InvalidArgument);

            // Remove drops only the first matching entry. It returns true here because Contains
            // has just succeeded.
            return AttributeInfoList.Remove(attrInfo);
        }

        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int result = base.CompareToValues(other);
            if (result != 0) return result;
            // The base comparison runs first. An other object that is not a RadiusSettings is
            // ordered by CompareTypes before any field is read.
            if (!(other is RadiusSettings)) return CompareTypes(other);

            RadiusSettings cast = (RadiusSettings)other;

            // Fields are compared in declaration order and the first difference decides. For
            // example, Port 1812 against 1813 gives a negative result whatever the later fields
            // hold.
            result = string.Compare(Server, cast.Server);
            if (result != 0) return result;
            result = Port.CompareTo(cast.Port);
            if (result != 0) return result;
            result = PasswordEncoding.CompareTo(cast.PasswordEncoding);
            if (result != 0) return result;
            result = Retries.CompareTo(cast.Retries);
            if (result != 0) return result;
            result = Timeout.CompareTo(cast.Timeout);
            if (result != 0) return result;
            result = string.Compare(TypeName, cast.TypeName);
            if (result != 0) return result;
            result = UsernameOnly.CompareTo(cast.UsernameOnly);
            if (result != 0) return result;
            result = ForwardFirstPwdToAD.CompareTo(cast.ForwardFirstPwdToAD);
            if (result != 0) return result;

            // SecretKey is the last tiebreak. AttributeInfoList takes no part in the ordering.
            return string.Compare(SecretKey, cast.SecretKey);
        }

        public int CompareTo(RadiusSettings other)
        {
            return base.CompareTo(other);
        }
    }
}
