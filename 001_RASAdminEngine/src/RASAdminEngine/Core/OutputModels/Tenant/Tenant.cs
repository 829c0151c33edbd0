/*
 * Maps one tenant to and from an XML node. A single Serialize method handles both load and save:
 * it calls RASSerialize.Property for each field and assigns the result back, so on load each
 * property takes the value read from its tag. Name has no field of its own and reads and writes
 * the inherited m_Name, so any code that uses m_Name sees the tenant name. The internal properties
 * move through XML like the public ones but are not visible outside the assembly.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels.Tenant
{
    /// <summary>
    /// Tenant object settings.
    /// </summary>
    public class Tenant : RASAdminEngine.Core.OutputModels.RASListObj
    {
        /// <summary>
        /// Gets the tenant's name.
        /// </summary>
        [FormatTableView(FormatKey = TableViewEnum.FormatC, Width = 18)]
        public string Name
        {
            // Reads the inherited m_Name, because the property has no storage of its own.
            get
            {
                return m_Name;
            }

            // Writing Name overwrites the inherited m_Name. Serialize also writes it this way on
            // load.
            internal set
            {
                m_Name = value;
            }
        }

        public string Description { get; internal set; }

        public string GUID { get; internal set; }

        public string HashKey { get; internal set; }

        public string PublicAddresses { get; internal set; }

        public string SiteName { get; internal set; }

        /// <summary>
        /// Gets if tenant is enabled.
        /// </summary>
        [FormatTableView(FormatKey = TableViewEnum.FormatD, Width = 6)]
        public bool Enabled { get; internal set; } = false;

        public bool HideBillingInfo { get; internal set; } = false;

        public bool ConnectByServerIP { get; internal set; } = false;

        public uint ClientIdleLogoffTimeout { get; internal set; }

        internal string FarmName { get; set; }

        internal string SitePubKey { get; set; }

        internal bool LastSecPatchOnly { get; set; } = false;

        internal string EmailTemplate { get; set; }

        internal uint HashExpiresIn { get; set; } = 0;

        internal string InviteRecipient { get; set; }

        internal bool JoinedBySecretKey { get; set; } = false;

        /// <summary>
        /// Several tag names differ from the property names: Description is Desc, HideBillingInfo
        /// is HideLicenseInfo, HashKey is RegistrationHash, ConnectByServerIP is ResolveToIP and
        /// PublicAddresses is PublicAddress. The tag strings, not the property names, decide which
        /// XML values are read and written.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            // Goes through the Name setter, so a loaded TenantName ends up in m_Name.
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "TenantName", false);
            Description = RASSerialize.Property(Description, bLoad, ref parentNode, "Desc", false);
            GUID = RASSerialize.Property(GUID, bLoad, ref parentNode, "GUID", false);
            HideBillingInfo = RASSerialize.Property(HideBillingInfo, bLoad, ref parentNode, "HideLicenseInfo", false);
            PublicAddresses = RASSerialize.Property(PublicAddresses, bLoad, ref parentNode, "PublicAddress", false);
            HashKey = RASSerialize.Property(HashKey, bLoad, ref parentNode, "RegistrationHash", false);
            SiteName = RASSerialize.Property(SiteName, bLoad, ref parentNode, "SiteName", false);
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled", false);            
            ConnectByServerIP = RASSerialize.Property(ConnectByServerIP, bLoad, ref parentNode, "ResolveToIP", false);
            ClientIdleLogoffTimeout = RASSerialize.Property(ClientIdleLogoffTimeout, bLoad, ref parentNode, "ClientIdleLogoffTimeout", false);
            FarmName = RASSerialize.Property(FarmName, bLoad, ref parentNode, "FarmName", false);
            SitePubKey = RASSerialize.Property(SitePubKey, bLoad, ref parentNode, "SitePubKey", false);
            LastSecPatchOnly = RASSerialize.Property(LastSecPatchOnly, bLoad, ref parentNode, "LastSecPatchOnly", false);
            EmailTemplate = RASSerialize.Property(EmailTemplate, bLoad, ref parentNode, "EmailTemplate", false);
            HashExpiresIn = RASSerialize.Property(HashExpiresIn, bLoad, ref parentNode, "HashExpiresIn", false);
            InviteRecipient = RASSerialize.Property(InviteRecipient, bLoad, ref parentNode, "InviteRecipient", false);
            JoinedBySecretKey = RASSerialize.Property(JoinedBySecretKey, bLoad, ref parentNode, "JoinedBySecretKey", false);
        }
        
        /// <summary>
        /// Empty for tenants, so no session settings are applied on top of the serialized values.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
        }

        /// <summary>
        /// Header text used for table output.
        /// </summary>
        internal override string GetObjectTableDesc() => "Tenant";

        /// <summary>
        /// Returns the fixed value 78 for every tenant object.
        /// </summary>
        internal override uint GetDBTableID() => 78;
    }
}
