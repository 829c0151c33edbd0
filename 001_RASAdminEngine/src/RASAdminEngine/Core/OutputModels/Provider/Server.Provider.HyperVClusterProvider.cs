using System;
using Newtonsoft.Json;
using System.Xml;
using System.Linq;
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Exceptions;
using System.Diagnostics.CodeAnalysis;

namespace RASAdminEngine.Core.OutputModels.Provider
{
    /// <summary>
    /// HyperVProvider Server
    /// </summary> 
    public class HyperVClusterProvider : ProviderVDIPushCredentials
    {
        #region Public Properties

        /// <summary>
        /// HyperVFailovercluster Version
        /// </summary> 
        public HyperVFailoverClusterVersion Version { get => (HyperVFailoverClusterVersion) m_Version; internal set => m_Version = (uint)value; }

        /// <summary>
        /// Gets the Mac Management Setting
        /// </summary> 
        public MACAddressManagement MacManagementInfo { get; internal set; }

        /// <summary>
        /// Enables MAC Contorl
        /// </summary> 
        public bool EnableMacManagement { get; internal set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public HyperVClusterProvider() : base()
        {
            // The MAC settings object is created here so Serialize can load into it without a null
            // check.
            this.MacManagementInfo = new MACAddressManagement();

        }

        #endregion

        #region Overrides

        /// <summary>
        /// Serialization.
        /// </summary>
        /// <param name="bLoad">true if loading, false if storing.</param>
        /// <param name="parentNode">parent XML node.</param>
        internal override void Serialize(Boolean bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            this.EnableMacManagement = this.Property(this.EnableMacManagement, bLoad, ref parentNode, VDIPropertyList.EnableMacManagement);
            // The MAC range uses the same node as the provider fields, not a child node, so its
            // element names must not clash with theirs.
            this.MacManagementInfo.Serialize(bLoad, ref parentNode);
        }

        /// <summary>
        /// Gets the hypervisor type defined by this instance.
        /// </summary>
        /// <returns>ProviderMajorType type for this instance.</returns>
        public override ProviderMajorType GetHypervisorType()
        {
            return ProviderMajorType.HyperVFailover;
        }

        #endregion
    }

    /// <summary>
    /// Holds a MAC address range as raw bytes. The string properties convert to and from the hyphen
    /// form on every get and set.
    /// </summary>
    public class MACAddressManagement : RASBaseGenericObj
    {
        private Byte[] m_StartMacAddress { get; set; }
        private Byte[] m_EndMacAddress { get; set; }
        /// <summary>
        /// CurrentNumber is kept through load and store but has no public accessor.
        /// </summary>
        private UInt32 CurrentNumber { get; set; }

        /// <summary>
        /// Gets or sets Start Address
        /// </summary>
        public string StartMacAddress { get => ConvertByteArrayToMacAddress(m_StartMacAddress); internal set => m_StartMacAddress = ConvertMacAddressToByteArray(value); }

        /// <summary>
        /// Gets or sets the EndAddress
        /// </summary>
        public string EndMacAddress { get => ConvertByteArrayToMacAddress(m_EndMacAddress); internal set => m_EndMacAddress = ConvertMacAddressToByteArray(value); }

        /// <summary>
        /// Gets the string for table output.
        /// </summary>
        /// <returns>the description of the object.</returns>
        internal override string GetObjectTableDesc()
        {
            return NoTableDesc();
        }

        /// <summary>
        /// Serialization.
        /// </summary>
        /// <param name="bLoad">true if loading, false if storing.</param>
        /// <param name="parentNode">parent XML node.</param>
        internal override void Serialize(Boolean bLoad, ref XmlNode parentNode)
        {
            // failOnError false lets loading go on when any of these three elements is absent.
            m_StartMacAddress = Property(m_StartMacAddress, bLoad, ref parentNode, VDIPropertyList.VDI_START_MAC_ADDRESS, failOnError: false);
            m_EndMacAddress = Property(m_EndMacAddress, bLoad, ref parentNode, VDIPropertyList.VDI_END_MAC_ADDRESS, failOnError: false);
            CurrentNumber = Property(CurrentNumber, bLoad, ref parentNode, VDIPropertyList.VDI_CURRENT_MAC_NUMBER, failOnError: false);
        }

        /// <summary>
        /// Conversion from byte array to mac address
        /// </summary>
        /// <param name="macAddress">array of MAC byte</param>
        /// <returns></returns>
        private static string ConvertByteArrayToMacAddress(Byte[] macAddress)
        {
            // A null array reads as null instead of throwing, and an empty array gives an empty
            // string.
            return macAddress == null ? null : BitConverter.ToString(macAddress);
        }
        /// <summary>
        /// Conversion from mac address string to byte array
        /// </summary>
        /// <param name="macAddress">mac address string</param>
        /// <returns></returns>
        private static Byte[] ConvertMacAddressToByteArray(String macAddress)
        {
            // Only hyphens separate parts, so "0A:1B" fails with FormatException. A part above FF
            // throws OverflowException, and a null string throws before parsing.
            return macAddress.Split('-').Select(hex => Convert.ToByte(hex, 16)).ToArray();
        }
    }
}
