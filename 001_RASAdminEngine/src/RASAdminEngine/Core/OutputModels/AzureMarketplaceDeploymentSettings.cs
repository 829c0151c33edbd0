/*
 * Carries a site's Azure Marketplace deployment settings as four strings: subscription, tenant,
 * and the two usage attribution IDs. Serialize maps them to XML, and GetDefaultType reports the
 * AzureMarketplace default-object code.
 */
using RASSerializeLib;
using System.Xml;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.OutputModels
{
	public class AzureMarketplaceDeploymentSettings : RASBaseGenericDefaultObj
    {
        #region Properties
        /// <summary>
        /// SiteId is backed by the inherited m_SiteId field and is not part of Serialize, so
        /// loading XML leaves it unchanged.
        /// </summary>
        public uint SiteId
        {
            get { return m_SiteId; }
            internal set { m_SiteId = value; }
        }
        public string SubscriptionID { get; internal set; }
        public string TenantID { get; internal set; }
        public string CustomerUsageAttributionID { get; internal set; }
        public string ManagedAppResourceUsageID { get; internal set; }

		#endregion

		#region Constructor
		public AzureMarketplaceDeploymentSettings() : base()
		{
		}
		#endregion // Constructor

		#region Interfaces.IListeners implementation
        internal override uint GetDefaultType() { return (uint)RASDefaultObject.AzureMarketplace; }

        #endregion

        #region TestSerialize.ITestSerializable implemeentation
        internal override string GetObjectTableDesc() { return "Azure Marketplace Settings"; }
		#endregion

		#region RASSerializeLib.ISerialize implemeentation
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
            // Each element name comes from nameof, so renaming one of these four properties also
            // renames its XML element. Data stored under the old name would then no longer be read
            // into it.
            SubscriptionID = RASSerialize.Property(SubscriptionID, bLoad, ref parentNode, nameof(SubscriptionID));
            TenantID = RASSerialize.Property(TenantID, bLoad, ref parentNode, nameof(TenantID));
            CustomerUsageAttributionID = RASSerialize.Property(CustomerUsageAttributionID, bLoad, ref parentNode, nameof(CustomerUsageAttributionID));
            ManagedAppResourceUsageID = RASSerialize.Property(ManagedAppResourceUsageID, bLoad, ref parentNode, nameof(ManagedAppResourceUsageID));
		}
		#endregion
	}
}
