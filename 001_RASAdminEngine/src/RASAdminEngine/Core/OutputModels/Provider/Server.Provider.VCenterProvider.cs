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
    /// VCenterProvider Server
    /// </summary> 
    public class VCenterProvider : ProviderVDIPushCredentials
    {
        #region Public Properties

        /// <summary>
        /// VCenter Version
        /// </summary> 
        public VmwareVCenterVersion Version { get => (VmwareVCenterVersion) m_Version; internal set => m_Version = (uint)value; }

        /// <summary>
        /// Resource pool name
        /// <remarks> Optional parameter </remarks>
        /// </summary> 
        [FormatTableView(index: 6, width: 18)]
        public String ResourcePool { get; internal set; }

        /// <summary>
        /// Shared provider properties are handled first by the base call. The resource pool fields
        /// follow on the same parent node, in the same order for load and save.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            this.ResourcePool = this.Property(this.ResourcePool, bLoad, ref parentNode, ProviderPropertyList.ResourcePool);
            this.ResourcePoolID = this.Property(this.ResourcePoolID, bLoad, ref parentNode, ProviderPropertyList.ResourcePoolID);
        }

        /// <summary>
        /// Resource pool VirtualCeners unique resource pool id
        /// <remarks> Optional parameter </remarks>
        /// </summary> 
        [FormatTableView(index: 5, width: 18)]
        public String ResourcePoolID { get; internal set; }

        #endregion

        #region Overrides

        /// <summary>
        /// Gets the hypervisor type defined by this instance.
        /// </summary>
        /// <returns>ProviderMajorType type for this instance.</returns>
        public override ProviderMajorType GetHypervisorType()
        {
            // Fixed by the class whatever Type was loaded. IsHWGPUSupported checks the stored Type
            // property rather than this method.
            return ProviderMajorType.VMwarevCenter;
        }

        #endregion

    }
}
