using RASSerializeLib;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Client  manager control settings
    /// </summary>
    public class HALBClientManagerConfigSettings : RASBaseGenericObj
    {
        #region Properties
        /// <summary>
        /// Client manager configuration: A list with all the gateways
        /// The key is the IP address of the gateway. The value is the manner port used by the gateway
        /// </summary>
        public Dictionary<string, uint> Gateways { get; internal set; }
        #endregion
        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public HALBClientManagerConfigSettings()
        {
            // Starts empty, so HasGateways is false until gateways are added or loaded.
            Gateways = new Dictionary<string, uint>();
        }
        #endregion
        #region Serialize
        internal override string GetObjectTableDesc()
        {
            return "HALB Device Manager configuration settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Gateways live under the CMConfig child, in the same "host:port;..." format the
            // gateway settings use. On load, entries are merged into the existing dictionary.
            XmlNode CMConfig = parentNode.SelectSingleNode("CMConfig");
            HALBGatewayConfigSettings.ParseGatewaysToDict(Gateways, bLoad, CMConfig, "ClientManagerGWs");
        }
        #endregion

        internal bool HasGateways()
        {
            return (Gateways.Count != 0);
        }
    }
}
