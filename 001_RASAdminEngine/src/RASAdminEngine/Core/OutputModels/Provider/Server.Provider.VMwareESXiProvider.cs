using System;
using Newtonsoft.Json;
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
    /// VMwareESXiProvider Server
    /// </summary> 
    public class VMwareESXiProvider : ProviderVDIPushCredentials
    {
        #region Public Properties

        /// <summary>
        /// VMwareEsxi Version
        /// </summary> 
        public VmwareESXiVersion Version { get => (VmwareESXiVersion) m_Version; internal set => m_Version = (uint)value; }



        #endregion

        #region Overrides

        /// <summary>
        /// Gets the hypervisor type defined by this instance.
        /// </summary>
        /// <returns>ProviderMajorType type for this instance.</returns>
        public override ProviderMajorType GetHypervisorType()
        {
            // The base Provider implementation throws, so this override is required. The value is
            // fixed by the class and does not depend on the loaded Type or Version.
            return ProviderMajorType.VMwareESXi;
        }

        #endregion
    }
}
