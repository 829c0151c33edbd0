using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Xml;
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using System.Diagnostics.CodeAnalysis;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.OutputModels.Provider
{
    /// <summary>
    /// RemotePCStaticProvider Server
    /// </summary>
    public class RemotePCStaticProvider : ProviderVDIPushCredentials
    {
        #region Public Properties

        /// <summary>
        /// RemotePCStatic Version
        /// </summary> 
        public RemotePCStaticVersion Version { get => (RemotePCStaticVersion) m_Version; internal set => m_Version = (uint)value; }
        
        /// <summary>
        /// Hash of the RemotePC list
        /// </summary>
        public UInt32 VDIPCListHash { get; internal set; }

        /// <summary>
        /// List of RemotePCs
        /// </summary>
        public List<RemotePCStatic> RemotePCs { get; internal set; }

        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor
        /// <remarks> Initializes the RemotePCs list </remarks>
        /// </summary>
        public RemotePCStaticProvider() : base()
        {
            // The list is created here because List fills the existing list in place on load.
            RemotePCs = new List<RemotePCStatic>();
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Don't serialize Proxy Host for RemotePCStatic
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
            base.Serialize(bLoad, ref parentNode);
            // The hash is stored and loaded as a plain value. Nothing here recomputes it when
            // RemotePCs changes.
            VDIPCListHash = Property(VDIPCListHash, bLoad, ref parentNode, "VDI_REMOTE_PC_LIST_HASH");
            // PC entries sit under the PCs node with item nodes named from PC0000. Each entry is
            // serialized by RemotePCStatic.
            List(RemotePCs, bLoad, ref parentNode, "PCs/PC0000", 1);
        }

        ///<Summary>
        /// gets the hypervisor Type
        ///</summary>
        /// <returns>ProviderMajorType type for this instance.</returns>
        public override ProviderMajorType GetHypervisorType()
        {
            // This code must match the RemotePCStatic case in ProviderSubTypeResolver, which
            // creates this class when loading.
            return ProviderMajorType.RemotePCStatic;
        }
        #endregion
    }

}
