using RASSerializeLib;
using RASSerializeLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Provider
{
    /// <summary>
    /// VDIAzureInfo Server
    /// </summary> 
    public class VDIAzureInfo : RASBaseGenericObj
    {
        #region Public Properties

        /// <summary>
        /// Azure AD Authentication URL
        /// </summary> 
        public String AuthenticationURL { get; internal set; }

        /// <summary>
        /// Management Equipment URL
        /// </summary> 
        public String ManagementURL { get; internal set; }

        /// <summary>
        /// AzureResource URI
        /// </summary> 
        public String ResourceURI { get; internal set; }

        /// <summary>
        /// Azure Subscription ID
        /// </summary> 
        public String SubscriptionID { get; internal set; }

        /// <summary>
        /// Azure AD Tenant ID
        /// </summary> 
        public String TenantID { get; internal set; }

        /// <summary>
        /// CostOptimize idle timeout.
        /// </summary>
        public UInt32 CostOptimizeTimeout { get; internal set; }

        /// <summary>
        /// Enable Cost Optimize on Azure.
        /// </summary>
        public bool EnableCostOptimize { get; internal set; }

        /// <summary>
        /// Admin credentials.
        /// </summary>
        public List<AdminCredential> AdminCredentials { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary> 
        public VDIAzureInfo() : base()
        {
            // Starts as an empty list so the List call in Serialize has a target. The setter is
            // public, so a caller can still replace it, including with null.
            AdminCredentials = new List<AdminCredential>();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Gets the object table description.
        /// </summary>
        /// <returns>object table description</returns>
        internal override string GetObjectTableDesc()
        {
            return NoTableDesc();
        }


        /// <summary>
        /// Serialization.
        /// <param name="bLoad">true if loading, false if storing.</param>
        /// <param name="parent">parent XML node.</param>
        /// </summary>
        internal override void Serialize(Boolean bLoad, ref XmlNode parent)
        {
            // Every field below is read from and written to the AzureInfo child, not to parent
            // itself. If that child is absent, SelectSingleNode returns null, and that null is the
            // node handed to each call.
            XmlNode parentNode = parent.SelectSingleNode(ProviderPropertyList.AzureInfo);
            AuthenticationURL = Property(AuthenticationURL, bLoad, ref parentNode, ProviderPropertyList.AuthenticationURL);
            ManagementURL = Property(ManagementURL, bLoad, ref parentNode, ProviderPropertyList.ManagementURL);
            ResourceURI = Property(ResourceURI, bLoad, ref parentNode, ProviderPropertyList.ResourceURI);
            SubscriptionID = Property(SubscriptionID, bLoad, ref parentNode, ProviderPropertyList.SubscriptionID);
            TenantID = Property(TenantID, bLoad, ref parentNode, ProviderPropertyList.TenantID);
            this.CostOptimizeTimeout = this.Property(this.CostOptimizeTimeout, bLoad, ref parentNode, ProviderPropertyList.AzureCostOptimizeTimeout, false);
            this.EnableCostOptimize = this.Property(this.EnableCostOptimize, bLoad, ref parentNode, ProviderPropertyList.CostOptimize, false);
            // The path is resolved under the AzureInfo child and fills or writes the list created
            // in the constructor. The two calls above pass false as an extra argument, but the URL
            // and ID fields do not.
            this.List(this.AdminCredentials, bLoad, ref parentNode, "AdminCredentials/Obj0000");
        }
        #endregion
    }
}
