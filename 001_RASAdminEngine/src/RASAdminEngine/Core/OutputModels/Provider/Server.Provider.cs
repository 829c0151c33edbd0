using System;
using Newtonsoft.Json;
using System.Xml;
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using System.Linq;
using System.Management.Automation;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using System.Diagnostics.CodeAnalysis;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.OutputModels.Provider
{
    /// <summary>
    /// Provider Server class
    /// </summary>
    public class Provider : GenericServer
    {
        #region Public Properties

        /// <summary>
        /// Use Default Host Agent settings
        /// </summary>
        public bool InheritDefaultAgentSettings { get; internal set; }
        
        /// <summary>
        /// VDI Agent IP / FQDN
        /// </summary>
        public string VDIAgent { get; internal set; }
        
        /// <summary>
        /// Preferred Connection Broker ID
        /// </summary>
        [CodeEmission.LegacyName("PreferredBrokerId", APIVersion.v4)]
        public UInt32 PreferredConnectionBrokerId { get; internal set; }
        
        /// <summary>
        /// Host Server (IP / FQDN)
        /// </summary>
        [FormatTableView(index: 4, width: 18)]
        public String Server { get; internal set; }
        
        /// <summary>
        /// Friendly name of the Hypervisor
        /// </summary>
        public String Name { get => m_Name; internal set => m_Name = value; }

        /// <summary>
        /// Type of Hypervisor
        /// </summary>
        public ProviderMajorType Type { get => m_Type; internal set => m_Type = value; }

        /// <summary>
        /// Raw major type. GetProviderCombinedType shifts it into the upper 16 bits of the combined
        /// subtype.
        /// </summary>
        internal ProviderMajorType m_Type { get; set; }
        /// <summary>
        /// Raw version shared by all provider subclasses. Each subclass's Version property casts it
        /// to its own enum. It is ORed into the low bits of the combined subtype.
        /// </summary>
        internal UInt32 m_Version { get; set; }
        /// <summary>
        /// Username for Hypervisor
        /// </summary>
        public String ProviderUsername { get; internal set; }
        /// <summary>
        /// Created in the constructor so that Serialize can call into it without a null check.
        /// </summary>
        internal SecurePasswordKey ProviderPassword { get; set; }

        /// <summary>
        /// Host Port
        /// </summary> 
        public UInt32 HostPort { get; internal set; }

        /// <summary>
        /// VDI / Proxied Host Port
        /// </summary> 
        public UInt32 VDIPort { get; internal set; }

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// <remarks> Initializes the ProviderPassword </remarks>
        /// </summary>
        public Provider() : base()
        {
            ProviderPassword = new SecurePasswordKey();
        }

        /// <summary>
        /// Checks if the provider type is supported.
        /// </summary>
        /// <param name="Type">ProviderSubType type to check for</param>
        /// <returns>true if one of the providers, false if not</returns>
        public static bool IsSubtypeNotSupported(ProviderSubTypeAll Type)
        {
            // The upper 16 bits hold the major type and the lower 16 bits the version, matching
            // GetProviderCombinedType. Example: 0x9000A splits into major 0x90000 and version 10,
            // which is reported as not supported. 0x9000B and above pass.
            UInt32 majorType = ((UInt32)Type & 0xFFFF0000);
            if ((majorType == 0x90000) && ((((UInt32)Type) & 0xFFFF) < 11))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Checks if subtype is supported
        /// </summary>
        /// <param name="Type">ProviderSubTypeAll type</param>
        /// <returns></returns>
        public static bool IsTypeNotSupported(ProviderSubTypeAll Type)
        {
            // Only the major type is compared. Every version of these three major types is
            // reported as not supported.
            UInt32 majorType = ((UInt32)Type & 0xFFFF0000);
            if ((majorType == 0x110000)
                || (majorType == 0xB0000)
                || (majorType == 0x130000))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only when the stored Type is vCenter or ESXi. The overridden GetHypervisorType is
        /// not consulted.
        /// </summary>
        public bool IsHWGPUSupported()
        {
            var type = this.Type;
            if (type == ProviderMajorType.VMwarevCenter || type == ProviderMajorType.VMwareESXi)
                return true;
            return false;
        }


        #endregion

        #region Overrides

        internal override UInt32 GetDBTableID()
        {
            return 2;
        }
        /// <summary>
        /// Load overridden properties
        /// </summary>
        /// <param name="session"></param>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {}

        /// <summary>
        /// Gets the object table description.
        /// </summary>
        /// <returns>object table description.</returns>
        internal override string GetObjectTableDesc()
        {
            return "Provider";
        }

        /// <summary>
        /// Get ProviderSubType for GetProviderSubType
        /// </summary>
        /// <returns>ProviderSubType object</returns>
        internal ProviderSubType GetProviderCombinedType()
        {
            // Example: Type 3 with m_Version 2 gives (3 << 16) | 2 = 0x30002.
            return (ProviderSubType)(((UInt32)Type << 16) | m_Version);
        }

        /// <summary>
        /// An override method for child classes serialize so that
        /// we get consistent serialization of parent class properties in one
        /// single place.
        /// </summary>
        /// <param name="bLoad"></param>
        /// <param name="parentNode"></param>
        internal virtual void SerializeProxy(Boolean bLoad, ref XmlNode parentNode)
        {
            // Virtual so that a subclass can change how the host is stored while the rest of
            // Serialize stays shared.
            Server = Property(Server, bLoad, ref parentNode, ProviderPropertyList.ProxiedHost);
        }

        /// <summary>
        /// Serialization.
        /// </summary>
        /// <param name="bLoad">true if loading, false if storing.</param>
        /// <param name="parentNode">parent XML node.</param>
        internal override void Serialize(Boolean bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            InheritDefaultAgentSettings = Property(InheritDefaultAgentSettings, bLoad, ref parentNode, PropertyList.UseDefAgentSett);
            PreferredConnectionBrokerId = Property(PreferredConnectionBrokerId, bLoad, ref parentNode, PropertyList.PrefPAIDOverride);
            VDIAgent = Property(VDIAgent, bLoad, ref parentNode, PropertyList.HostName);
            SerializeProxy(bLoad, ref parentNode);
            m_Type = Property(m_Type, bLoad, ref parentNode, ProviderPropertyList.Type);
            m_Version = Property(m_Version, bLoad, ref parentNode, ProviderPropertyList.Version);
            ProviderUsername = Property(ProviderUsername, bLoad, ref parentNode, ProviderPropertyList.VDIUserName);
            // The password and its buffer size go under two separate property ids.
            ProviderPassword.Serialize(bLoad, ref parentNode, DevicePropertyList.VDIPassword, DevicePropertyList.VDIPWBuffSize);
            Name = Property(Name, bLoad, ref parentNode, PropertyList.FriendlyName);
            HostPort = Property(HostPort, bLoad, ref parentNode, PropertyList.HostPort);
            // Applies on save only. The proxied port is forced to 443 for every combined subtype
            // that has a ProviderSubTypeAll name not containing HyperV. HyperV and undefined
            // combinations keep the current VDIPort.
            if (!bLoad)
            {
                // Enum.GetName returns null when the combined value is not a defined
                // ProviderSubTypeAll member.
                var name = Enum.GetName(typeof(ProviderSubTypeAll), GetProviderCombinedType());
                if ((name != null) && !name.Contains("HyperV"))
                    VDIPort = 443;
            }
            // On load this reads the stored port as is. The 443 override above never applies when
            // loading.
            VDIPort = Property(VDIPort, bLoad, ref parentNode, ProviderPropertyList.ProxiedHostPort);
        }

        #endregion
        /// <summary>
        /// Gets the hypervisor type defined by this instance.
        /// </summary>
        /// <returns>ProviderMajorType type for this instance.</returns>
        public virtual ProviderMajorType GetHypervisorType()
        {
            // A plain Provider has no hypervisor type, so callers must go through a derived
            // provider class.
            throw new RASException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_DERIVED_TYPE_SHOULD_BE_USED, "Provider");
        }
    }
}
