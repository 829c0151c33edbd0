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
    /// ProviderVDIPushCredentials Server
    /// This is a cloud provider server that is configured to use a user-provided VDIagent.BaseVM and Vdiagent credential.
    /// </summary>
    public class ProviderVDIPushCredentials : BaseVDIProvider
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// <remarks> Initializes AdminCredentials list </remarks>
        /// </summary>
        public ProviderVDIPushCredentials() : base()
        {
            // The list must exist before Serialize, which fills it in place rather than assigning
            // a new list.
            this.AdminCredentials = new List<AdminCredential>();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// List of Admin Client
        /// </summary>
        public List<AdminCredential> AdminCredentials { get; internal set; }

        #endregion

        #region Overrides
        #endregion
        /// <summary>
        /// Serialization.
        /// </summary>
        /// <param name="bLoad">true if loading, false if storing.</param>
        /// <param name="parentNode">parent XML node.</param>
        internal override void Serialize(Boolean bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            // Base fields are handled first. Credentials follow under AdminCredentials, with item
            // nodes named from Obj0000.
            List(AdminCredentials, bLoad, ref parentNode, "AdminCredentials/Obj0000");
        }
    }
}
