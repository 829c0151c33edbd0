/*
 * Holds the TLS settings: the minimum SSL/TLS version, a cipher strength level, the cipher string,
 * the server-preference flag and a certificate Id. Serialize reads and writes all five. After a
 * load it calls SetCipherStr, so for every non-Custom strength the cipher string is recomputed
 * from the strength and the minimum version.
 */
using System.Xml;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core.OutputModels
{
    [RASGenerate]
    public class SecuritySettings : RASBaseGenericObj
    {
        public AcceptedSSLVersion MinSSLVersion { get; internal set; }
        public CipherStrength CipherStrength { get; internal set; }
        public string Cipher { get; internal set; }
        public bool CipherPreference { get; internal set; }
        public uint CertificateId { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "Security Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            MinSSLVersion = RASSerialize.Property(MinSSLVersion, bLoad, ref parentNode, "MinSSLVer", true);
            CipherStrength = RASSerialize.Property(CipherStrength, bLoad, ref parentNode, "SSLStrong", true);
            Cipher = RASSerialize.Property(Cipher, bLoad, ref parentNode, "StrongStr", true);
            CipherPreference = RASSerialize.Property(CipherPreference, bLoad, ref parentNode, "PreferServerCipher", true);
            CertificateId = RASSerialize.Property(CertificateId, bLoad, ref parentNode, "CertificateID", true);

            // The loaded Cipher is passed in, so a Custom strength keeps the stored string while
            // other strengths overwrite it. The boolean result is not used here.
            if (bLoad)
                SetCipherStr(Cipher);
        }
        /// <summary>
        /// Returns false when High yields an empty string, or for a strength value not listed. In
        /// that last case Cipher is left unchanged.
        /// </summary>
        internal bool SetCipherStr(string customCipher)
        {
            if (CipherStrength == CipherStrength.Custom)
            {
                Cipher = customCipher;
            }
            else
            {
                switch (CipherStrength)
                {
                    case CipherStrength.Low:
                        Cipher = "ALL:!aNULL:!eNULL";
                        break;
                    case CipherStrength.Medium:
                        Cipher = "ALL:!aNULL:!ADH:!eNULL:!LOW:!EXP:RC4+RSA:+HIGH:+MEDIUM";
                        break;
                    case CipherStrength.High:
                        // The High list depends on MinSSLVersion, so MinSSLVer must be loaded
                        // before this runs, as Serialize does.
                        Cipher = ProcessHelpers.GetHighCipherStr(MinSSLVersion);
                        if (string.IsNullOrEmpty(Cipher))
                            return false;
                        break;
                    default:
                        return false;
                }
            }
            return true;
        }
    }
}
