/*
 * Holds a tenant broker's real-time settings and exchanges them with an XML node through
 * Serialize. Each property is assigned the result of RASSerialize.Property for its tag, so one
 * method serves both load and save.
 */
using System.Linq;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels.Tenant
{
    /// <summary>
    /// Tenant broker real-time settings.
    /// </summary>
    public class TenantBroker : RASAdminEngine.Core.OutputModels.RASBaseGenericDefaultObj
    {
        /// <summary>
        /// Gets name assigned to the tenant (Note that it's different from the Tenant Name).
        /// </summary>
        [FormatTableView(FormatKey = TableViewEnum.FormatA, Width = 18)]
        public string Name { get; internal set; }

        /// <summary>
        /// Kept internal and carried in the GUID tag, not in a tag named HashKey.
        /// </summary>
        internal string HashKey { get; set; }

        public string Address { get; internal set; }

        public string BackupAddresses { get; internal set; }

        public string PublicAddress { get; internal set; }

        /// <summary>
        /// Gets if tenant broker is enabled.
        /// </summary>
        [FormatTableView(FormatKey = TableViewEnum.FormatB, Width = 6)]
        public bool Enabled { get; internal set; }

        /// <summary>
        /// Gets the status of the join process.
        /// </summary>
        [FormatTableView(FormatKey = TableViewEnum.FormatC, Width = 18)]
        public JoinStatus JoinStatus { get; internal set; }

        public bool HideLicenseInfo { get; internal set; }



        /// <summary>
        /// Name maps to the TenantBroker tag and Address to BrokerAddress. BackupAddresses is one
        /// string, exchanged whole with BrokerBackupAddresses.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "TenantBroker", false);
            HashKey = RASSerialize.Property(HashKey, bLoad, ref parentNode, "GUID", false);
            Address = RASSerialize.Property(Address, bLoad, ref parentNode, "BrokerAddress", false);
            BackupAddresses = RASSerialize.Property(BackupAddresses, bLoad, ref parentNode, "BrokerBackupAddresses", false);
            PublicAddress = RASSerialize.Property(PublicAddress, bLoad, ref parentNode, "PublicAddress", false);
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled", false);
            // JoinStatus moves as its enum type through the same generic call.
            JoinStatus = RASSerialize.Property(JoinStatus, bLoad, ref parentNode, "JoinStatus", false);
            HideLicenseInfo = RASSerialize.Property(HideLicenseInfo, bLoad, ref parentNode, "HideLicenseInfo", false);
        }

        internal override string GetObjectTableDesc() => "Tenant Broker Settings";

        /// <summary>
        /// Returns the fixed value 45, while TenantBrokerSettings returns 49, so the two default
        /// objects give different values.
        /// </summary>
        internal override uint GetDefaultType() => 45;
    }
}
