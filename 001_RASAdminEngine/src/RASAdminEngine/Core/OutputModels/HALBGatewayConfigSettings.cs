using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Instance settings for the load balancing gateway or SSL GW settings depending on the value of isSSLConfig
    /// </summary>
    public class HALBGatewayConfigSettings : RASBaseGenericObj
    {
        #region Fields
        private readonly bool isSSLConfig;
        #endregion
        #region Properties
        /// <summary>
        /// Port used by the gateway or ssl gateway. Default is 443 or 8080
        /// </summary>
        public uint Port { get; internal set; }

        /// <summary>
        /// List with gateways IP addresses or host names assigned to this instance. Each gateway is a pair of IP Address/Port
        /// </summary>
        public Dictionary<string, uint> Gateways { get; internal set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for a HALB gateway configuration
        /// The value isSSLConfig defines if it is an SSL gateway configuration or not
        /// </summary>
        public HALBGatewayConfigSettings(bool isSSLConfig)
        {
            // Fixed at construction. True selects the SSL_GWConfig element and GWSSLPort instead
            // of GWConfig and GWPort.
            this.isSSLConfig = isSSLConfig;
            Gateways = new Dictionary<string, uint>();
        }
        #endregion
        #region Serialize
        internal override string GetObjectTableDesc()
        {
            return "HALB Gateway configuration settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            XmlNode GWConfig = parentNode.SelectSingleNode(isSSLConfig ? "SSL_GWConfig" : "GWConfig");
            Port = RASSerialize.Property<uint>(Port, bLoad, ref GWConfig, isSSLConfig ? "GWSSLPort" : "GWPort");
            SerializeGateways(bLoad, GWConfig);
        }

        /// <summary>
        /// Serializes the Gateways
        /// 
        /// GWConfig/Gateways  = "10.0.15.55:443;10.0.15.55:444" for IPV4 config
        /// GWConfig/Gateways = "[FE80:0000:0000:0000:020C:29FF:FEC2:7F72]:25000;[FE80:0000:0000:0000:020C:29FF:FEC2:7F72]:26000" for IPV6 config
        /// </summary>
        /// <param name="bLoad">If set to true, deserializes. Otherwise serializes</param>
        /// <param name="gatewayConfig">The XML node. Root at GWConfig</param>
        private void SerializeGateways(bool bLoad, XmlNode gatewayConfig)
        {
            ParseGatewaysToDict(Gateways, bLoad, gatewayConfig, "Gateways");
        }

        internal static void ParseGatewaysToDict(Dictionary<string, uint> gatewayDict, bool bLoad, XmlNode parentNode, string xmlName)
        {
            List<string> serialized = gatewayDict.Select(m =>
            {
                if (ValidateIPV6.IsIPv6Valid(m.Key))
                    return string.Format("[{0}]:{1}", m.Key, m.Value);
                else
                    return string.Format("{0}:{1}", m.Key, m.Value);
            }).ToList();
            serialized = RASSerialize.CSVList(serialized, bLoad, ref parentNode, xmlName, ';');
            if (bLoad)
            {
                foreach (string gateway in serialized)
                {
                    // All brackets are stripped and the text is split at the last colon, so
                    // "[FE80::1]:25000" yields key "FE80::1" and port 25000. Existing keys are
                    // overwritten, a later duplicate wins, and entries already present stay. An
                    // entry with no colon or a non-numeric port throws.
                    string value = gateway.Replace("[", string.Empty);
                    value = value.Replace("]", string.Empty);
                    int lastIndex = value.LastIndexOf(':');
                    gatewayDict[value.Substring(0, lastIndex)] = Convert.ToUInt32(value.Substring(lastIndex + 1), CultureInfo.CurrentCulture);
                }
                    
            }
        }
        #endregion

        internal bool HasGateways()
        {
            return (Gateways.Count != 0);
        }
    }
}
