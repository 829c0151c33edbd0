using RASAdminEngine.Core.Attributes;
using System;
using System.Xml;
using RASAdminEngine.Core.Exceptions;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Load balancer device
    /// </summary>
    public class HALBDevice : RASBaseGenericObj
    {
        #region Properties
        /// <summary>
        /// HALB instance
        /// </summary>
        public HALBDevice()
        {
        }
        /// <summary>
        /// Device IP address
        /// </summary>
        [FormatTableView(0, 18)]
        public string DeviceIP { get; internal set; }
        /// <summary>
        /// Device ID
        /// </summary>
        [FormatTableView(1, 18)]
        public uint DeviceId { get; internal set; }
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor with full IP and device ID
        /// </summary>
        /// <param name="deviceID">The device ID</param>
        /// <param name="deviceIP">The device IP full address as either IPV4 or IPV6</param>
        public HALBDevice(uint deviceID, string deviceIP)
        {
            DeviceId = deviceID;
            DeviceIP = deviceIP;
        }
        #endregion
        #region Serialize
        internal override string GetObjectTableDesc()
        {
            // Always throws: a device has no XML node of its own, because HALBSettings stores its
            // devices as parallel ID and IP fields.
            throw new NotImplementedException("Because this is a data structure");
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Always throws, so a device must never be serialized on its own; its ID and IP go
            // through the owning HALBSettings.
            throw new NotImplementedException("Because this is a data structure");
        }
        #endregion
    }
}
