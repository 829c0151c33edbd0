using System;
using Newtonsoft.Json;
using System.Xml;
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using System.Management.Automation;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using System.Diagnostics.CodeAnalysis;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.OutputModels.Provider
{
    /// <summary>
    /// RemotePCDynamic Server
    /// </summary>
    public class RemotePCDynamicProvider : ProviderVDIPushCredentials
    {
        #region Public Properties

        /// <summary>
        /// RemotePCDynamic Version
        /// </summary> 
        public RemotePCDynamicVersion Version { get => (RemotePCDynamicVersion) m_Version; internal set => m_Version = (uint)value; }

        /// <summary>
        /// Domain for the Target OU
        /// <remarks> Optional parameter </remarks>
        /// </summary> 
        public String DomainTargetOU { get; internal set; }

        /// <summary>
        /// IP subnet. Default empty, optional parameter
        /// </summary> 
        public String Subnet { get; internal set; }

        #endregion

        #region Overrides

        /// <summary>
        /// Don't serialize Proxy Host for RemotePioder
        /// </summary>
        /// <param name="bLoad"></param>
        /// <param name="parentNode"></param>
        internal override void SerializeProxy(bool bLoad, ref XmlNode parentNode)
        {
        }

        /// <summary>
        /// Serialization.
        /// </summary>
        /// <param name="bLoad">true if loading, false if storing.</param>
        /// <param name="parentNode">parent XML node.</param>
        internal override void Serialize(Boolean bLoad, ref XmlNode parentNode)
        {
            // Base handles the shared provider fields and the AdminCredentials list before the two
            // fields that belong to this type.
            base.Serialize(bLoad, ref parentNode);
            // Keys come from ProviderPropertyList, so renaming these properties does not change
            // the stored element names.
            DomainTargetOU = Property(DomainTargetOU, bLoad, ref parentNode, ProviderPropertyList.TargetOU);
            Subnet = Property(Subnet, bLoad, ref parentNode, ProviderPropertyList.Subnet);
        }

        /// <summary>
        /// Gets the hypervisor type defined by this instance.
        /// </summary>
        /// <returns>ProviderMajorType type for this instance.</returns>
        public override ProviderMajorType GetHypervisorType()
        {
            // This code must match the RemotePCDynamic case in ProviderSubTypeResolver, which
            // creates this class when loading.
            return ProviderMajorType.RemotePCDynamic;
        }

        #endregion
    }
}
