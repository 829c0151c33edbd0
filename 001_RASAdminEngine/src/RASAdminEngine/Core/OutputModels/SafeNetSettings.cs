/*
 * Holds SafeNet second-level authentication settings: an auth mode plus three text settings for
 * the OTP service, the user repository and the TMS web API. Serialize reads or writes them on a
 * single XML node, using tag names that differ from the property names. Hashing and ordering cover
 * all four values.
 */
using System;
using RASAdminEngine.Core.OutputModels.MFA;

using System.Xml;

using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Safenet settings
    /// </summary>
    public class SafeNetSettings : RASBaseGenericObj, IComparable<SafeNetSettings>
    {
        // Safenet settings
        /// <summary>
        /// Safenet auth mode
        /// </summary>
        public SafeNetAuthMode AuthMode { get; internal set; }
        /// <summary>
        /// Safenet OTP service uri
        /// </summary>
        public string OTPServiceURL { get; internal set; }
        /// <summary>
        /// Safenet user repository
        /// </summary>
        public string UserRepository { get; internal set; }
        /// <summary>
        /// Safenet TMS uri
        /// </summary>
        public string TMSWebApiURL { get; internal set; }

        /// <summary>
        /// The tags are "CTFU" for AuthMode, and "ServerPath", "UsrStre" and "WebServURL" for the
        /// three texts. TwoFactorAuthSetting passes in its "Safenet" child node.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Safenet settings
            AuthMode = RASSerialize.Property(AuthMode, bLoad, ref parentNode, "CTFU");
            OTPServiceURL = RASSerialize.Property(OTPServiceURL, bLoad, ref parentNode, "ServerPath");
            UserRepository = RASSerialize.Property(UserRepository, bLoad, ref parentNode, "UsrStre");
            TMSWebApiURL = RASSerialize.Property(TMSWebApiURL, bLoad, ref parentNode, "WebServURL");
        }

        /// <summary>
        /// Uses the same table id 23 as the other second-level settings classes.
        /// </summary>
        internal override uint GetDBTableID() { return 23u; }

        internal override string GetObjectTableDesc() { return "Safenet settings of Secondary level authentication settings."; }

        public override int GetHashCode()
        {
            // Nulls become empty strings on the object itself, so hashing normalizes these three
            // properties as a side effect.
            OTPServiceURL = OTPServiceURL ?? string.Empty;
            UserRepository = UserRepository ?? string.Empty;
            TMSWebApiURL = TMSWebApiURL ?? string.Empty;

            return base.GetHashCode() ^ AuthMode.GetHashCode() ^ OTPServiceURL.GetHashCode() ^ UserRepository.GetHashCode() ^ TMSWebApiURL.GetHashCode();
        }

        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int result = base.CompareToValues(other);
            if (result != 0) return result;
            // An object of a different runtime type is ordered by CompareTypes before any field is
            // read.
            if (!(other is SafeNetSettings)) return CompareTypes(other);

            SafeNetSettings cast = (SafeNetSettings)other;

            // AuthMode decides first. The three texts follow with culture-sensitive
            // string.Compare, where null sorts before any text.
            result = AuthMode.CompareTo(cast.AuthMode);
            if (result != 0) return result;
            result = string.Compare(OTPServiceURL, cast.OTPServiceURL);
            if (result != 0) return result;
            result = string.Compare(UserRepository, cast.UserRepository);
            if (result != 0) return result;

            return string.Compare(TMSWebApiURL, cast.TMSWebApiURL);
        }

        /// <summary>
        /// Typed IComparable entry point that forwards to the base CompareTo.
        /// </summary>
        public int CompareTo(SafeNetSettings other)
        {
            return base.CompareTo(other);
        }
    }
}
