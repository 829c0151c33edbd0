using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using ISerializable = RASSerializeLib.Interfaces.ISerializable;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Load balancing instances settings
    /// </summary>
    public class HALBSettings : RASListObj
    {
        #region Properties
        /// <summary>
        /// The load balancing instance name
        /// </summary>
        [FormatTableView(1, 18)]
        public string Name
        {
            get { return m_Name; }
            internal set { m_Name = value; }
        }

        /// <summary>
        /// The stack unique site ID
        /// </summary>
        [FormatTableView(0, 6)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        /// <summary>
        /// The load balancing instance description
        /// </summary>
        public string Description { get; internal set; }
        #endregion

        #region General Properties
        /// <summary>
        /// HALB public address. IP or host name (e.g. 10.0.12.55)
        /// </summary>
        [FormatTableView(2, 18)]
        public string PublicAddress { get; internal set; }

        /// <summary>
        /// Enables or disables the load balanced instance for client to gateway traffic
        /// </summary>
        public bool EnableGatewayPayload { get; internal set; }

        /// <summary>
        /// Enables or disables the load balanced instance for client to LBDM traffic
        /// </summary>
        public bool EnableSSLPayload { get; internal set; }

        /// <summary>
        /// Enables or disables the load balanced instance. Used to temporary disable the instance maintaining the settings
        /// </summary>
        public bool EnableHALBInstance { get; internal set; }

        /// <summary>
        /// Controls the accepted protocol on a LBDM.
        /// </summary>
        public bool EnableDeviceManagement { get; internal set; }

        /// <summary>
        /// Instance password recorded on the gateways. This would be the LBGW+SSL password.
        /// </summary>
        internal SecurePasswordKey Password { get; set; }
        /// <summary>
        /// This instances IP Version
        /// </summary>
        public IPVersion IPVersion { get; internal set; }

        /// <summary>
        /// IPV4 virtual address used in this HALB instance
        /// </summary>
        public string VirtualIPV4 { get; internal set; }

        /// <summary>
        /// IPV4' sub-net mask
        /// </summary>
        public string SubNetMask { get; internal set; }

        /// <summary>
        /// IPV6 virtual address used in this HALB instance
        /// </summary>
        public string VirtualIPV6 { get; internal set; }

        /// <summary>
        /// IPV6' length of prefix for the unique local unicast address
        /// </summary>
        public uint PrefixIPV6 { get; internal set; }

        /// <summary>
        /// List with the load balancers IP addresses.
        /// </summary>
        public List<HALBDevice> Devices { get; internal set; }

        /// <summary>
        /// Internal settings ids
        /// </summary>
        internal uint SettingsID { get; set; }
        /// <summary>
        /// Enable/Disable UDP Tunneling
        /// </summary>
        public bool EnableUDPTunneling { get; internal set; }

        /// <summary>
        /// Maximum number of TCP connections assigned to the load balanced instance. 0 is unlimited
        /// </summary>
        public uint MaxTCPConnections { get; internal set; }

        /// <summary>
        /// The load balancing algorithm
        /// </summary>
        public LoadBalancingAlgorithm Algorithm { get; internal set; }

        /// <summary>
        /// Idle timeout for client, in seconds
        /// </summary>
        public uint ClientIdleTimeout { get; internal set; }

        /// <summary>
        /// Gateway connection timeout. This defines how much time in seconds the instance will wait for the device manager / gateway connection to complete.
        /// </summary>
        public uint GatewayConnectionTimeout { get; internal set; }

        /// <summary>
        /// If this afns. instance receives so many connection requests that hit a HWM on queued (not assigned to a LBDM/GW) sessions,
        /// new incoming client connections will be refused until this HWM is reduced. i.e. suppose this setting is set to 200.
        /// If queued sessions reach 200, the instance is saturated and it will deny new clients right away.
        /// </summary>
        public uint ClientQueueTimeout { get; internal set; }

        /// <summary>
        /// Idle timeout for the gateway, in seconds. This defines how much time in seconds the instance will wait for an idle connection from/to a GW.
        /// </summary>
        public uint GatewayIdleTimeout { get; internal set; }

        /// <summary>
        /// Maximum number of accepted requests per second. If a connection is established and there's no sessions left to be sent from its queue, it will be given back to its available pool based
        /// on this setting. If a connection waited for one second and it's not solicited to be assigned a session, it'll be given back to its pool. This is relative to the number of the client's connections,
        /// not only one client.
        /// </summary>
        public uint SessionsRate { get; internal set; }

        /// <summary>
        /// Idle Health check for the gateway, in seconds
        /// </summary>
        public uint GatewayHealthCheckInterval { get; internal set; }

        /// <summary>
        /// If set to true preserves the HALB's proxy settings on a new config
        /// </summary>
        public bool KeepLBProxyConfig { get; internal set; }

        /// <summary>
        /// If set to true preserves the HALB's VRRP settings on a new config
        /// </summary>
        public bool KeepVRRPConfig { get; internal set; }

        /// <summary>
        /// Config settings for the HALB client manager
        /// </summary>
        public HALBClientManagerConfigSettings ClientManagementConfig { get; internal set; }

        /// <summary>
        /// Config settings for the HALB gateway proxy
        /// </summary>
        public HALBGatewayConfigSettings GatewayConfig { get; internal set; }

        /// <summary>
        /// Config settings for the HALB ssl gateway proxy
        /// </summary>
        public HALBSSLConfigSettings SSLConfig { get; internal set; }

        #endregion
        #region VRRP Properties
        /// <summary>
        /// VRRP Virtual Router ID. If you are not using VRRP, just set it to zero
        /// </summary>
        public uint VirtualRouterID { get; internal set; }

        /// <summary>
        /// VRRP password
        /// </summary>
        internal SecurePasswordKey VrrpPassword { get; set; }

        /// <summary>
        /// VRRP broadcast frequency
        /// </summary>
        public uint VrrpBroadcastInterval { get; internal set; }

        /// <summary>
        /// VRRP health check frequency
        /// </summary>
        public uint VrrpHealthCheckInterval { get; internal set; }

        /// <summary>
        /// VRRP health check timeout
        /// </summary>
        public uint VrrpHealthCheckTimeout { get; internal set; }

        /// <summary>
        /// VRRP advertisement frequency
        /// </summary>
        public uint VrrpAdvertInterval { get; internal set; }
        #endregion
        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public HALBSettings()
        {
            // Every nested object is created here because SerializeHALBDeviceSettings calls into
            // each of them with no null checks.
            Devices = new List<HALBDevice>();
            ClientManagementConfig = new HALBClientManagerConfigSettings();
            GatewayConfig = new HALBGatewayConfigSettings(false);
            SSLConfig = new HALBSSLConfigSettings();
            Password = new SecurePasswordKey();
            VrrpPassword = new SecurePasswordKey();
        }
        #endregion
        #region IXDBTableRecord
        internal override uint GetDBTableID()
        {
            return 83;
        }
        #endregion

        internal override string GetObjectTableDesc()
        {
            return "HALB Instance Settings";
        }
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {

        }
        #region Serialize
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Name = RASSerialize.Property<string>(Name, bLoad, ref parentNode, "Name");
            Description = RASSerialize.Property<string>(Description, bLoad, ref parentNode, "Description");
            // Name and Description sit on the parent node; every other field lives under the HALB
            // child. That child is looked up here, not created, so it must already be present.
            XmlNode HALBNode = parentNode.SelectSingleNode("HALB");
            SerializeHALBDeviceSettings(bLoad, ref HALBNode);
        }

        private void SerializeHALBDeviceSettings(bool bLoad, ref XmlNode parentNode)
        {
            PublicAddress = RASSerialize.Property<string>(PublicAddress, bLoad, ref parentNode, "PublicAddress");
            ClientManagementConfig.Serialize(bLoad, ref parentNode);
            GatewayConfig.Serialize(bLoad, ref parentNode);
            SSLConfig.Serialize(bLoad, ref parentNode);
            Algorithm = RASSerialize.Property<LoadBalancingAlgorithm>(Algorithm, bLoad, ref parentNode, "Algorithm");
            ClientIdleTimeout = RASSerialize.Property<uint>(ClientIdleTimeout, bLoad, ref parentNode, "ClientTimeout");
            ClientQueueTimeout = RASSerialize.Property<uint>(ClientQueueTimeout, bLoad, ref parentNode, "QueueTimeout");
            EnableDeviceManagement = RASSerialize.Property<bool>(EnableDeviceManagement, bLoad, ref parentNode, "EnableCM");
            EnableGatewayPayload = RASSerialize.Property<bool>(EnableGatewayPayload, bLoad, ref parentNode, "EnableLBGW");
            EnableHALBInstance = RASSerialize.Property<bool>(EnableHALBInstance, bLoad, ref parentNode, "EnableHALB");
            EnableSSLPayload = RASSerialize.Property<bool>(EnableSSLPayload, bLoad, ref parentNode, "EnableLBSSL");
            EnableUDPTunneling = RASSerialize.Property<bool>(EnableUDPTunneling, bLoad, ref parentNode, "EnableUDPTunneling");
            GatewayIdleTimeout = RASSerialize.Property<uint>(GatewayIdleTimeout, bLoad, ref parentNode, "ServerTimeout");
            GatewayConnectionTimeout = RASSerialize.Property<uint>(GatewayConnectionTimeout, bLoad, ref parentNode, "ConnectTimeout");
            GatewayHealthCheckInterval = RASSerialize.Property<uint>(GatewayHealthCheckInterval, bLoad, ref parentNode, "HealthCheckInterval");
            IPVersion = RASSerialize.Property<IPVersion>(IPVersion, bLoad, ref parentNode, "IPVersion");
            KeepLBProxyConfig = RASSerialize.Property<bool>(KeepLBProxyConfig, bLoad, ref parentNode, "KeepHAProxyConf");
            KeepVRRPConfig = RASSerialize.Property<bool>(KeepVRRPConfig, bLoad, ref parentNode, "KeepVRRPConf");
            MaxTCPConnections = RASSerialize.Property<uint>(MaxTCPConnections, bLoad, ref parentNode, "MaxSessions");
            // The password is stored with a companion buffer-size field whose name is given here.
            Password.Serialize(bLoad, ref parentNode, "Password", "HALBWBuffSize");
            PrefixIPV6 = RASSerialize.Property<uint>(PrefixIPV6, bLoad, ref parentNode, "Prefix");
            SessionsRate = RASSerialize.Property<uint>(SessionsRate, bLoad, ref parentNode, "SessionsRate");
            SubNetMask = RASSerialize.Property<string>(SubNetMask, bLoad, ref parentNode, "SubNetMask");
            VirtualIPV4 = RASSerialize.Property<string>(VirtualIPV4, bLoad, ref parentNode, "VirtualIP");
            VirtualIPV6 = RASSerialize.Property<string>(VirtualIPV6, bLoad, ref parentNode, "VirtualIPV6");
            VirtualRouterID = RASSerialize.Property<uint>(VirtualRouterID, bLoad, ref parentNode, "VRRPID");
            VrrpAdvertInterval = RASSerialize.Property<uint>(VrrpAdvertInterval, bLoad, ref parentNode, "VRRPAdvertFrequency");
            VrrpBroadcastInterval = RASSerialize.Property<uint>(VrrpBroadcastInterval, bLoad, ref parentNode, "VRRPBroadcastTime");
            VrrpHealthCheckInterval = RASSerialize.Property<uint>(VrrpHealthCheckInterval, bLoad, ref parentNode, "VRRPHealthCheckInterval");
            VrrpHealthCheckTimeout = RASSerialize.Property<uint>(VrrpHealthCheckTimeout, bLoad, ref parentNode, "VRRPHealthCheckTimeout");
            VrrpPassword.Serialize(bLoad, ref parentNode, "VRRPPwd", "VRRPPwdBuffSize");
            // DeviceBaseID is saved with the devices so that IDs issued before a save are not
            // handed out again after a reload.
            DeviceBaseID = RASSerialize.Property<uint>(DeviceBaseID, bLoad, ref parentNode, "DeviceBaseID");
            // Devices are read after DeviceBaseID and before SettingsID, following the field order
            // of this node.
            new HALBDevicesSerializer(this).Serialize(bLoad, ref parentNode);
            SettingsID = RASSerialize.Property<uint>(SettingsID, bLoad, ref parentNode, "SettingsID");
        }

        /// <summary>
        /// This is the next ID that AddDevice hands out, so the first device gets ID 1. It only
        /// grows, even when devices are removed.
        /// </summary>
        internal uint DeviceBaseID { get; set; } = 1;

        private class HALBDevicesSerializer
        {
            private readonly HALBSettings settings;
            private List<uint> deviceIDs;
            private List<string> deviceIPs;

            /// <summary>
            /// The device lists are filled from Devices when the serializer is built. On save they
            /// reflect the current devices; on load they are replaced by what is read.
            /// </summary>
            internal HALBDevicesSerializer(HALBSettings settings)
            {
                this.settings = settings;
                deviceIDs = new List<uint>();
                deviceIPs = new List<string>();
                ExtractDeviceIDsAndDeviceIPsFromDevices();
            }

            private void ExtractDeviceIDsAndDeviceIPsFromDevices()
            {
                foreach (HALBDevice device in settings.Devices)
                {
                    deviceIDs.Add(device.DeviceId);
                    deviceIPs.Add(device.DeviceIP);
                }
            }

            internal void Serialize(bool bLoadFromXML, ref XmlNode parentNode)
            {
                RASSerialize.List(deviceIDs, bLoadFromXML, ref parentNode, "DevicesIDs/DevicesIDs0000/DevicesIDs", 1);
                SerializeDeviceIPs(bLoadFromXML, ref parentNode);
                if (bLoadFromXML)
                {
                    // Zip stops at the shorter list, so a count mismatch silently drops the extra
                    // entries; for example, 3 stored IDs and 2 stored IPs load as 2 devices. The
                    // pairing is by position, so both lists must keep the same order.
                    settings.Devices = deviceIDs.Zip(deviceIPs, (id, ip) => new HALBDevice(id, ip)).ToList();
                }
            }

            private void SerializeDeviceIPs(bool bLoadFromXML, ref XmlNode parentNode)
            {
                // IPs are saved as one comma-joined string, in the same order as deviceIDs.
                string ips = String.Join(",", deviceIPs);
                ips = RASSerialize.Property(ips, bLoadFromXML, ref parentNode, "DevicesIP");
                if (bLoadFromXML)
                {
                    // Trailing commas are removed before splitting, so "a,b," loads as two entries
                    // and not three. A comma inside an address would split it into two entries.
                    ips = ips.TrimEnd(',');
                    deviceIPs = ips.Split(',').ToList();
                }
            }
        }

        #endregion
        #region Device Helpers
        /// <summary>
        /// This adds no duplicate check; callers that need one use TryAddDevice. Each call consumes
        /// one ID, so the IDs of removed devices are never reused.
        /// </summary>
        internal void AddDevice(string deviceIP)
        {
            Devices.Add(new HALBDevice(DeviceBaseID, deviceIP));
            DeviceBaseID++;
        }

        internal void TryAddDevice(string deviceIP)
        {
            if (ContainsDevice(deviceIP))
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_DEVICE_IS_ALREADY_IN_USE, deviceIP);
            }

            AddDevice(deviceIP);
        }
        internal bool ContainsDevice(string deviceIP)
        {
            // Addresses are compared as text, ignoring case, so two spellings of the same address
            // count as different devices.
            return FindDevice(d => d.DeviceIP.Equals(deviceIP, StringComparison.CurrentCultureIgnoreCase)) != null;
        }

        /// <summary>
        /// The order of Devices is the priority: Up moves the device one step toward index 0 by
        /// swapping it with its neighbour.
        /// </summary>
        internal void ChangeDevicePriority(MoveDirection direction, uint deviceID)
        {
            int selectedIndex = Devices.FindIndex(device => device.DeviceId == deviceID);
            // This must run before the neighbour index is computed, so the swap never goes out of
            // range or uses -1 for a missing device.
            ValidateDevicePriortyDirections(direction, selectedIndex, deviceID);
            int neighborIndex = direction == MoveDirection.Up ? selectedIndex - 1 : selectedIndex + 1;
            SwapArrayItems(Devices, selectedIndex, neighborIndex);
        }

        private void ValidateDevicePriortyDirections(MoveDirection direction, int index, uint deviceID)
        {
            if (index < 0)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_DEVICE_NOT_FOUND, deviceID);
            }
            if (direction == MoveDirection.Up && index == 0)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_DEVICE_IS_ALREADY_HIGHEST, deviceID);
            }
            // This also rejects Down when there is only one device, since index 0 equals Count -
            // 1.
            if (direction == MoveDirection.Down && index >= Devices.Count - 1)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_DEVICE_IS_ALREADY_LOWEST, deviceID);
            }
        }

        private static void SwapArrayItems(System.Collections.IList array, int itemIndex, int neighborIndex)
        {
            var item = array[itemIndex];
            array[itemIndex] = array[neighborIndex];
            array[neighborIndex] = item;
        }

        internal HALBDevice FindDevice(Predicate<HALBDevice> predicate)
        {
            return Devices.Find(predicate);
        }
        /// <summary>
        /// Removing a device leaves DeviceBaseID unchanged, and the priority order of the remaining
        /// devices is kept.
        /// </summary>
        internal void RemoveDevice(HALBDevice device)
        {
            Devices.Remove(device);
        }
        #endregion

        internal string GetHALBIPs()
        {
            switch (IPVersion)
            {
                case IPVersion.Version4:
                    return this.VirtualIPV4;
                case IPVersion.Version6:
                    return this.VirtualIPV6;
                default:
                    // When both addresses are set they are joined with ";", so "a" and "b" give
                    // "a;b"; when only one is set, it is returned alone.
                    return this.VirtualIPV4 + ((!String.IsNullOrEmpty(this.VirtualIPV4) && !String.IsNullOrEmpty(this.VirtualIPV6)) ? ";" : "") + this.VirtualIPV6;
            }
        }

    }
}
