using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Load balancer SSL Configuration settings
    /// </summary>
    public class HALBSSLConfigSettings : RASBaseGenericObj
    {
        #region Properties

        /// <summary>
        /// Minimum SSL version accepted while connecting to this instance
        /// </summary>
        public AcceptedSSLVersion MinSSLVersion { get; internal set; }

        /// <summary>
        /// Mode defines if the load balanced SSL connection is terminated at the client device manager (Client and Gateway secured with SSL),
        /// at the gateway (Unsecure client to device manager, secure gateway), or connected unsecured (0)
        /// </summary>
        public LoadBalancingSSLMode SSLMode { get; internal set; }

        /// <summary>
        /// Custom cipher settings while connecting to this instance
        /// </summary>
        public string SSLCustomCipher { get; internal set; }

        /// <summary>
        /// The cipher strength
        /// </summary>
        public CipherStrength SSLCipherStrength { get; internal set; }

        /// <summary>
        /// Sets whether the server's cipher algorithm is preferred or
        /// the client specified (false)
        /// </summary>
        public bool SSLCipherPreference { get; internal set; }

        /// <summary>
        /// ID of the certificate the instance has to use while connecting to users or the LBDM, depending on the operating mode.
        /// </summary>
        public uint CertID { get; internal set; }
        /// <summary>
        /// The gateway configuration
        /// </summary>
        public HALBGatewayConfigSettings GatewayConfig { get; internal set; }
        #endregion
        #region Constructor
        /// <summary>
        /// Default Constructor
        /// </summary>
        public HALBSSLConfigSettings()
        {
            // Passing true makes the nested gateway settings use the SSL element names,
            // SSL_GWConfig and GWSSLPort.
            GatewayConfig = new HALBGatewayConfigSettings(true);
        }

        #endregion
        #region Serialize

        internal override string GetObjectTableDesc()
        {
            return "HALB SSL configuration settings";
        }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Every value here, including the nested gateway settings, is read or written relative
            // to the SSLConfig child. The gateway settings therefore look for SSL_GWConfig beneath
            // it.
            XmlNode SSLConfig = parentNode.SelectSingleNode("SSLConfig");
            GatewayConfig.Serialize(bLoad, ref SSLConfig);
            MinSSLVersion = RASSerialize.Property<AcceptedSSLVersion>(MinSSLVersion, bLoad, ref SSLConfig, "MinSSLVer");
            SSLMode = RASSerialize.Property<LoadBalancingSSLMode>(SSLMode, bLoad, ref SSLConfig, "SSLMode");
            // These element names differ from the property names: "SSLStrong" holds the strength,
            // "StrongStr" the custom cipher, and "PreferServerCipher" the preference.
            SSLCipherStrength = RASSerialize.Property<CipherStrength>(SSLCipherStrength, bLoad, ref SSLConfig, "SSLStrong");
            SSLCustomCipher = RASSerialize.Property<string>(SSLCustomCipher, bLoad, ref SSLConfig, "StrongStr");
            CertID = RASSerialize.Property<uint>(CertID, bLoad, ref SSLConfig, "CertificateID");
            SSLCipherPreference = RASSerialize.Property<bool>(SSLCipherPreference, bLoad, ref SSLConfig, "PreferServerCipher");
        }
        #endregion
    }
}
