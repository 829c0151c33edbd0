/*
 * Models RAS administrator accounts and their permission sets. InternalRASAdminAccount keeps all
 * state in internal fields and does the XML work: it reads identity, contact and type fields, then
 * a permissions block of flags plus a list of site ids. AdminAccount exposes the table-view
 * properties over those fields and reads AdminName before the shared fields. RASPowerPermission
 * exposes the permission flags and starts its level at PowerAdmin. LoadOverriddenSetings runs
 * after loading, so a user-group account's Enabled can take the group's flag.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class AdminAccount : InternalRASAdminAccount
    {
        [FormatTableView(2, 18)]
        public string Name
        {
            get { return m_Name; }
            internal set { m_Name = value; }
        }

        [FormatTableView(4, 18)]
        public AdminType Type
        {
            get { return m_Type; }
            internal set { m_Type = value; }
        }

        [FormatTableView(5, 18)]
        public AdminNotify Notify
        {
            get { return m_Notify; }
            internal set { m_Notify = value; }
        }

        /// <summary>
        /// For UserGroup accounts this reflects the group flag once LoadOverriddenSetings has run.
        /// </summary>
        [FormatTableView(3, 6)]
        public bool Enabled
        {
            get { return m_Enabled; }
            internal set { m_Enabled = value; }
        }

        public string Email
        {
            get { return m_Email; }
            internal set { m_Email = value; }
        }
        public string Mobile
        {
            get { return m_Mobile; }
            internal set { m_Mobile = value; }
        }

        public string GroupName
        {
            get { return m_GroupName; }
            internal set { m_GroupName = value; }
        }
        /// <summary>
        /// Derived, never stored: true only when Permissions equals RootAdmin. An account still
        /// holding the constructor's -1 starting value reports false.
        /// </summary>
        public bool FullPermissions
        {
            get { return Permissions == PermissionType.RootAdmin; }
        }

        public PermissionType Permissions
        {
            get { return m_Permissions; }
            internal set { m_Permissions = value; }
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Admin Account";
        }
        /// <summary>
        /// Name is read here because the base serializer never touches m_Name. Every other field
        /// comes from base.Serialize on the same node.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            m_Name = RASSerialize.Property(m_Name, bLoad,
                                            ref parentNode, "AdminName", false);
            base.Serialize(bLoad, ref parentNode);
        }
    }
    public class InternalRASAdminAccount : RASListObj
    {
        /// <summary>
        /// Cast to PermissionType in the constructor as the starting value of m_Permissions, so it
        /// stays -1 when no permissions block is read.
        /// </summary>
        internal int UnknownType = -1;

        internal AdminType m_Type;
        internal AdminNotify m_Notify;
        internal bool m_Enabled;
        internal bool m_GroupEnabled;
        internal string m_Email;
        internal string m_Mobile;
        internal string m_GroupName;
        /// <summary>
        /// Read from SID but exposed by no public property here.
        /// </summary>
        internal string m_SID;

        internal bool m_bLoadPermissionType;
        internal PermissionType m_Permissions;

        internal bool m_AllowSiteChanges;
        internal bool m_AllowConnectionChanges;
        internal bool m_AllowSessionManagement;

        internal bool m_AllowDeviceManagementChanges;
        internal bool m_AllowViewingReportingInfo;
        internal bool m_AllowViewingMonitoringInfo;
        internal bool m_AllowViewingLicenseInfo;
        internal bool m_AllowViewingSiteInfo;

        internal bool m_AllowPublishingChanges;

        internal bool m_AllowPolicyChanges;
        internal bool m_AllowViewingPolicyInfo;

        internal bool m_AllowViewingCostInsights;
        internal bool m_AllowAllSites;
        /// <summary>
        /// Created in the constructor and filled from the site/site0000/site entries of the
        /// permissions block.
        /// </summary>
        internal List<uint> m_AllowInSiteIds;

        public InternalRASAdminAccount()
        {
            m_Permissions = (PermissionType)UnknownType;
            m_AllowInSiteIds = new List<uint>();
        }

        internal override uint GetDBTableID()
        {

            return 33;
        }

        internal override string GetObjectTableDesc()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// For a UserGroup account, the group flag overwrites the account's own Enabled value read
        /// from XML. Other types keep m_Enabled unchanged. This has to run after Serialize has
        /// loaded both flags.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            if (m_Type == AdminType.UserGroup)
            {
                m_Enabled = m_GroupEnabled;
            }
        }

        /// <summary>
        /// Flat fields go first, each under its own element name. The permissions block is handled
        /// last, and only if it is present.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            m_SID = RASSerialize.Property(m_SID, bLoad,
                       ref parentNode, "SID", false);

            m_Email = RASSerialize.Property(m_Email, bLoad,
                      ref parentNode, "Email", false);
            m_Mobile = RASSerialize.Property(m_Mobile, bLoad,
                        ref parentNode, "Mobile", false);
            m_Enabled = RASSerialize.Property(m_Enabled, bLoad,
                       ref parentNode, "Enabled", false);
            m_GroupEnabled = RASSerialize.Property(m_GroupEnabled, bLoad,
                        ref parentNode, "GroupEnabled", false);

            m_GroupName = RASSerialize.Property(m_GroupName, bLoad,
                              ref parentNode, "GroupName", false);

            m_Type = RASSerialize.Property(m_Type, bLoad,
                   ref parentNode, "AdminType", false);

            m_Notify = RASSerialize.Property(m_Notify, bLoad,
                      ref parentNode, "NotifySystem", false);

            // The XPath starts with //, so it searches the whole owning document for the first
            // permissions element, not just the children of parentNode. When none is found, every
            // permission field keeps its current value: false for the flags, -1 for the level and
            // an empty site list on a new object.
            XmlNode perms = parentNode.SelectSingleNode("//permissions");

            if (perms != null)
            {
#pragma warning disable
                // The full element holds the permission level as a PermissionType, not as a
                // boolean like the elements below.
                m_Permissions = RASSerialize.Property(m_Permissions, bLoad,
                    ref perms, "full", false);

#pragma warning restore

                // Each flag below maps to one child element of the permissions node, under short
                // names such as farm for site changes and client_mgmnt for device management.
                m_AllowSiteChanges = RASSerialize.Property(m_AllowSiteChanges, bLoad,
                     ref perms, "farm");

                m_AllowConnectionChanges = RASSerialize.Property(m_AllowConnectionChanges, bLoad,
                             ref perms, "connection");

                m_AllowSessionManagement = RASSerialize.Property(m_AllowSessionManagement, bLoad,
                               ref perms, "sessions_mgmnt");

                m_AllowDeviceManagementChanges = RASSerialize.Property(m_AllowDeviceManagementChanges, bLoad,
                             ref perms, "client_mgmnt");

                m_AllowViewingReportingInfo = RASSerialize.Property(m_AllowViewingReportingInfo, bLoad,
                                                       ref perms, "reporting");

                m_AllowViewingMonitoringInfo = RASSerialize.Property(m_AllowViewingMonitoringInfo, bLoad,
                            ref perms, "monitoring");

                m_AllowViewingLicenseInfo = RASSerialize.Property(m_AllowViewingLicenseInfo, bLoad,
                                             ref perms, "licenseinfo");

                m_AllowPublishingChanges = RASSerialize.Property(m_AllowPublishingChanges, bLoad,
                                            ref perms, "publishing");

                m_AllowPolicyChanges = RASSerialize.Property(m_AllowPolicyChanges, bLoad,
                                   ref perms, "policies");

                m_AllowViewingSiteInfo = RASSerialize.Property(m_AllowViewingSiteInfo, bLoad,
                                             ref perms, "siteinf");

                m_AllowViewingPolicyInfo = RASSerialize.Property(m_AllowViewingPolicyInfo, bLoad,
                                              ref perms, "policies_info");

                m_AllowViewingCostInsights = RASSerialize.Property(m_AllowViewingCostInsights, bLoad,
                                             ref perms, "costinsights");

                m_AllowAllSites = RASSerialize.Property(m_AllowAllSites, bLoad,
                                 ref perms, "allsites", true);
                
                // Site ids are read as a list from site/site0000/site beneath the permissions node
                // into m_AllowInSiteIds.
                RASSerialize.List(m_AllowInSiteIds, bLoad, ref perms, "site/site0000/site", 1);
            }
        }
    }

    /// <summary>
    /// Permission view of an admin. The constructor starts the level at PowerAdmin, which a loaded
    /// full element overwrites. Each public property reads or writes one inherited field, so the
    /// base Serialize fills them all.
    /// </summary>
    public class RASPowerPermission : InternalRASAdminAccount
    {
        public RASPowerPermission()
        {
            m_Permissions = PermissionType.PowerAdmin;
        }
        internal uint Id { get; set; }
        /// <summary>
        /// Backed by the inherited m_Id, not by the Id property above.
        /// </summary>
        public uint AdminId
        {
            get { return m_Id; }
            internal set { m_Id = value; }
        }
        public bool AllowSiteChanges
        {
            get { return m_AllowSiteChanges; }
            internal set { m_AllowSiteChanges = value; }
        }
        public bool AllowConnectionChanges
        {
            get { return m_AllowConnectionChanges; }
            internal set { m_AllowConnectionChanges = value; }
        }
        public bool AllowSessionManagement
        {
            get { return m_AllowSessionManagement; }
            internal set { m_AllowSessionManagement = value; }
        }
        public bool AllowDeviceManagementChanges
        {
            get { return m_AllowDeviceManagementChanges; }
            internal set { m_AllowDeviceManagementChanges = value; }
        }
        public bool AllowViewingReportingInfo
        {
            get { return m_AllowViewingReportingInfo; }
            internal set { m_AllowViewingReportingInfo = value; }
        }
        public bool AllowViewingMonitoringInfo
        {
            get { return m_AllowViewingMonitoringInfo; }
            internal set { m_AllowViewingMonitoringInfo = value; }
        }
        public bool AllowViewingLicenseInfo
        {
            get { return m_AllowViewingLicenseInfo; }
            internal set { m_AllowViewingLicenseInfo = value; }
        }
        public bool AllowViewingSiteInfo
        {
            get { return m_AllowViewingSiteInfo; }
            internal set { m_AllowViewingSiteInfo = value; }
        }
        public bool AllowPublishingChanges
        {
            get { return m_AllowPublishingChanges; }
            internal set { m_AllowPublishingChanges = value; }
        }
        public bool AllowPolicyChanges
        {
            get { return m_AllowPolicyChanges; }
            internal set { m_AllowPolicyChanges = value; }
        }
        public bool AllowViewingPolicyInfo
        {
            get { return m_AllowViewingPolicyInfo; }
            internal set { m_AllowViewingPolicyInfo = value; }
        }

        public bool AllowViewingCostInsights
        {
            get { return m_AllowViewingCostInsights; }
            internal set { m_AllowViewingCostInsights = value; }
        }
        public bool AllowAllSites
        {
            get { return m_AllowAllSites; }
            internal set { m_AllowAllSites = value; }
        }

        /// <summary>
        /// The setter swaps in a new list object. The getter returns the live list, so adding ids
        /// through it changes this account's state.
        /// </summary>
        public System.Collections.Generic.List<uint> AllowInSiteIds
        {
            get { return m_AllowInSiteIds; }
            internal set { m_AllowInSiteIds = value; }
        }
        internal override string GetObjectTableDesc()
        {
            return "RAS Power Permissions";
        }
    }
}
