using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// A HALB virtual device status
    /// </summary>
    public class HALBVirtualServerStatus : RASServerAgentInfo
    {
        #region Properties

        /// <summary>
        /// The id assigned to the device in the HALB instance. You can find it using GetLoadBalancingSettings()
        /// </summary>
        [FormatTableView(5, 18)]
        public uint DeviceID { get; internal set; }

        /// <summary>
        /// The IP address assigned to the device in the HALB instance
        /// </summary>
        [FormatTableView(6, 18)]
        public string DeviceIP { get; internal set; }

        /// <summary>
        /// Whether to enable or disable Virtual Load Balancer
        /// </summary>
        public bool Enabled { get; internal set; } = true;
        #endregion
        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public HALBVirtualServerStatus() { }
        #endregion
        #region Serialize

        internal override string GetObjectTableDesc()
        {
            return "HALB Agent Status";
        }
        /// <summary>
        /// Returns 51, while HALBDeviceStatus returns 25, which keeps the two status kinds apart.
        /// </summary>
        internal override uint GetStatusObjType()
        {
            return 51; //HALBVirtualServer
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Base properties are handled first, then the HALB-specific ones on the same node.
            base.Serialize(bLoad, ref parentNode);
            DeviceID = RASSerialize.Property<uint>(DeviceID, bLoad, ref parentNode, "HALBDeviceID", false);
            DeviceIP = RASSerialize.Property<string>(DeviceIP, bLoad, ref parentNode, "HALBDeviceIP", false);
            // Enabled starts as true, so a new instance reports enabled before anything is loaded.
            Enabled = RASSerialize.Property<bool>(Enabled, bLoad, ref parentNode, "ServerEnabled", false);
        }
        #endregion
    }
}
