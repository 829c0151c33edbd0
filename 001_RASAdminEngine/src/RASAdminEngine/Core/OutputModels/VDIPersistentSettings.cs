/*
 * Holds an Azure tenant ID and subscription ID pair that serializes to XML and sorts by tenant,
 * then by subscription.
 */
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDIAzureInfo : IComparable<VDIAzureInfo>
    {
        #region Public Properties
        
        public string TenantID { get; internal set; }
        public string SubscriptionID { get; internal set; }

        #endregion

        /// <summary>
        /// Null IDs hash as empty strings, so an object whose IDs are unset can still be hashed.
        /// </summary>
        public override int GetHashCode()
        {
            string tenat = TenantID ?? string.Empty;
            string subId = SubscriptionID ?? string.Empty;
            return
                tenat.GetHashCode() ^ subId.GetHashCode();
        }

        /// <summary>
        /// other must not be null, because its fields are read directly. Null IDs are fine, since
        /// string.Compare places null before any string.
        /// </summary>
        public int CompareTo(VDIAzureInfo other)
        {
            int result = string.Compare(TenantID, other.TenantID);
            if (result != 0) return result;
            result = string.Compare(SubscriptionID, other.SubscriptionID);
            return result;
        }

        public void Serialize(bool bLoad, ref XmlNode parent)
        {
            TenantID = RASSerialize.Property<string>(TenantID, bLoad, ref parent, "TenantID", true);
            SubscriptionID = RASSerialize.Property<string>(SubscriptionID, bLoad, ref parent, "SubscriptionID", true);
        }
    }
}
