/*
 * Models licensing data read from and written to an XML settings node: a base License record, two
 * subclasses that add fields after calling the parent's Serialize, subscription and active-user
 * lists, and link-list helpers. Each Serialize takes bLoad to pick the direction, so one sequence
 * of RASSerialize.Property calls reads and writes the same keys in the same order.
 * LicenseSubTypeResolver chooses which License subclass to build from the LicenseType identifier
 * in the data. LinksList loads existing links from the node, runs a caller's action that looks up
 * or records links by target type, then writes the list back only when saving.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Class that represents an RAS License
    /// </summary>
    public class License : RASBaseGenericListObj
    {
        /// <summary>
        /// Each FormatTableView attribute sets a table column position by columnIndex and a display
        /// width; properties without one get no column.
        /// </summary>
        [FormatTableView(columnIndex: 0, displayLenght: 18)]
        public string LicenseType { get; internal set; }

        [FormatTableView(columnIndex: 1, displayLenght: 30)]
        public string LicenseKey { get; internal set; }

        [FormatTableView(columnIndex: 2, displayLenght: 18)]
        public string ExpiryDate { get; internal set; }

        [FormatTableView(columnIndex: 3, displayLenght: 6)]
        public string InstalledUsers { get; internal set; }

        [FormatTableView(columnIndex: 4, displayLenght: 6)]
        public string UsersPeak { get; internal set; }

        /// <summary>
        /// These have no FormatTableView attribute, so they get no table column. Serialize fills
        /// most of them from keys of the same name, but NeedsAttention, StatusMessage and
        /// AlertMessage use the short keys NeedsAtt, StatMsg and AlertMsg.
        /// </summary>
        public string UsersLicenseInfo { get; internal set; }
        public string GracePeriodState { get; internal set; }
        public string GracePeriodDaysLeft { get; internal set; }
        public LicenseType Type { get; internal set; }
        public bool NeedsAttention { get; internal set; }
        public string StatusMessage { get; internal set; }
        public string AlertMessage { get; internal set; }

        /// <summary>
        /// Internal raw values are serialized under their own keys but not exposed. For example,
        /// the uint LicensedUsersCnt sits beside the public string InstalledUsers, which is read
        /// from LicensedUsers.
        /// </summary>
        internal uint LicensedUsersCnt { get; set; }
        internal uint DailyUsersPeakCnt { get; set; }
        internal uint CurrentPeriodPeakCnt { get; set; }
        internal uint GracePeriodDaysLeftCnt { get; set; }
        internal uint LicensedUsersUsedCnt { get; set; }
        internal string FreeNpOemNfr { get; set; }
        internal string SaaSEdition { get; set; }
        internal string FreeTrialInfo { get; set; }
        internal string ASXGExpiryDate { get; set; }
        internal string ASXGProductCode { get; set; }
        internal string LicensedUsersSaaS { get; set; }
        internal uint DeploymentType { get; set; }

        public License()
        {
            // ExtraInfo is created up front because Serialize calls ExtraInfo.Serialize without a
            // null check.
            ExtraInfo = new LicenseExtraInfo();
        }

        public LicenseExtraInfo ExtraInfo { get; internal set; }

        /// <summary>
        /// Replaces ExtraInfo with null when its Information text is null or empty, then runs the
        /// base null handling. Serialize dereferences ExtraInfo, so Serialize has to run before
        /// this can null it.
        /// </summary>
        internal override void UpdateNulls()
        {
            if (string.IsNullOrEmpty(ExtraInfo.Information))
                ExtraInfo = null;

            base.UpdateNulls();
        }

        internal override uint GetDBTableID()
        {
            return 27;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Licensing Information";
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            // The enum Type is read from the LicenseType key. That is the same key
            // LicenseSubTypeResolver registers, so a resolved object's class matches this value.
            Type = RASSerialize.Property<LicenseType>(Type, bLoad, ref parentNode, "LicenseType", true);
            // The edition text is stored under the Edition key but exposed as the string
            // LicenseType, which is separate from the enum Type.
            LicenseType = RASSerialize.Property<string>(LicenseType, bLoad, ref parentNode, "Edition", true);

            LicenseKey = RASSerialize.Property<string>(LicenseKey, bLoad, ref parentNode, "Key", false);
            InstalledUsers = RASSerialize.Property<string>(InstalledUsers, bLoad, ref parentNode, "LicensedUsers", true);
            UsersPeak = RASSerialize.Property<string>(UsersPeak, bLoad, ref parentNode, "LicensedPeakUsers", true);
            UsersLicenseInfo = RASSerialize.Property<string>(UsersLicenseInfo, bLoad, ref parentNode, "LicensedUsersUsed", true);
            GracePeriodState = RASSerialize.Property<string>(GracePeriodState, bLoad, ref parentNode, "GracePeriodState", true);
            GracePeriodDaysLeft = RASSerialize.Property<string>(GracePeriodDaysLeft, bLoad, ref parentNode, "GracePeriodDaysLeft", true);
            FreeNpOemNfr = RASSerialize.Property<string>(FreeNpOemNfr, bLoad, ref parentNode, "FreeNpOemNfr", true);
            SaaSEdition = RASSerialize.Property<string>(SaaSEdition, bLoad, ref parentNode, "SaaSEdition", true);
            FreeTrialInfo = RASSerialize.Property<string>(FreeTrialInfo, bLoad, ref parentNode, "FreeTrialInfo", true);
            ASXGExpiryDate = RASSerialize.Property<string>(ASXGExpiryDate, bLoad, ref parentNode, "ASXGExpiryDate", true);
            ASXGProductCode = RASSerialize.Property<string>(ASXGProductCode, bLoad, ref parentNode, "ASXGProductCode", true);
            LicensedUsersUsedCnt = RASSerialize.Property<uint>(LicensedUsersUsedCnt, bLoad, ref parentNode, "LicensedUsersUsedCnt", true);
            LicensedUsersCnt = RASSerialize.Property<uint>(LicensedUsersCnt, bLoad, ref parentNode, "LicensedUsersCnt", true);
            DailyUsersPeakCnt = RASSerialize.Property<uint>(DailyUsersPeakCnt, bLoad, ref parentNode, "DailyUsersPeakCnt", true);
            CurrentPeriodPeakCnt = RASSerialize.Property<uint>(CurrentPeriodPeakCnt, bLoad, ref parentNode, "CurrentPeriodPeakCnt", true);
            GracePeriodDaysLeftCnt = RASSerialize.Property<uint>(GracePeriodDaysLeftCnt, bLoad, ref parentNode, "GracePeriodDaysLeftCnt", true);
            LicensedUsersSaaS = RASSerialize.Property<string>(LicensedUsersSaaS, bLoad, ref parentNode, "LicensedUsersSaaS", true);
            DeploymentType = RASSerialize.Property<uint>(DeploymentType, bLoad, ref parentNode, "DeploymentType", true);
            NeedsAttention = RASSerialize.Property<bool>(NeedsAttention, bLoad, ref parentNode, "NeedsAtt", true);
            StatusMessage = RASSerialize.Property<string>(StatusMessage, bLoad, ref parentNode, "StatMsg", true);
            AlertMessage = RASSerialize.Property<string>(AlertMessage, bLoad, ref parentNode, "AlertMsg", true);

            // Load-only steps. The edition gets a fixed product-name prefix, and ExpiryDate, which
            // has no key of its own, is copied from ASXGExpiryDate. Neither step runs on save, so
            // ExpiryDate itself is never written.
            if (bLoad)
            {
                LicenseType = "Contoso Remote Application Server" + LicenseType;
                ExpiryDate = ASXGExpiryDate;
            }

            // ExtraInfo reads or writes its own keys on the same parentNode after every License
            // key.
            ExtraInfo.Serialize(bLoad, ref parentNode);
        }
    }

    /// <summary>
    /// The resolver builds this class for every license type other than SPLA, SaaS and
    /// PerpetualUpgrade.
    /// </summary>
    public class LicenseExt : License
    {
        public string SupportExpireDate { get; internal set; }
        public string UpgradeInsurance { get; internal set; }
        public string LicenseFirstActive { get; internal set; }
        public string BrokerUserEmail { get; internal set; }
        public string BrokerUserName { get; internal set; }
        public string BrokerCompanyName { get; internal set; }
        public string LicenseStatus { get; internal set; }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            // Base fields go first, so the key order matches License and the support and
            // registration keys follow.
            base.Serialize(bLoad, ref parentNode);

            SupportExpireDate = RASSerialize.Property<string>(SupportExpireDate, bLoad, ref parentNode, "ASXGSupport", true);
            UpgradeInsurance = RASSerialize.Property<string>(UpgradeInsurance, bLoad, ref parentNode, "ASXGInsurance", true);
            LicenseFirstActive = RASSerialize.Property<string>(LicenseFirstActive, bLoad, ref parentNode, "FirstActivationTime", true);
            BrokerUserEmail = RASSerialize.Property<string>(BrokerUserEmail, bLoad, ref parentNode, "Email", true);
            BrokerUserName = RASSerialize.Property<string>(BrokerUserName, bLoad, ref parentNode, "Name", true);
            BrokerCompanyName = RASSerialize.Property<string>(BrokerCompanyName, bLoad, ref parentNode, "CompanyName", true);
            LicenseStatus = RASSerialize.Property<string>(LicenseStatus, bLoad, ref parentNode, "LicenseStatus", true);
        }
    }

    /// <summary>
    /// The resolver builds this class for SPLA licenses; it adds usage and billing-period fields on
    /// top of LicenseExt.
    /// </summary>
    public class LicensePP : LicenseExt
    {
        public string UsageToday { get; internal set; }
        public string CurrPeriodUsage { get; internal set; }
        internal bool GracePeriodStarted { get; set; }
        public string BillingPeriodStart { get; internal set; }
        public string BillingPeriodEnd { get; internal set; }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            // DailyUsersPeak and CurrentPeriodPeak are read here as strings, apart from the uint
            // DailyUsersPeakCnt and CurrentPeriodPeakCnt that the base class already read.
            UsageToday = RASSerialize.Property<string>(UsageToday, bLoad, ref parentNode, "DailyUsersPeak", true);
            CurrPeriodUsage = RASSerialize.Property<string>(CurrPeriodUsage, bLoad, ref parentNode, "CurrentPeriodPeak", true);
            GracePeriodStarted = RASSerialize.Property<bool>(GracePeriodStarted, bLoad, ref parentNode, "GracePeriodStarted", true);
            BillingPeriodStart = RASSerialize.Property<string>(BillingPeriodStart, bLoad, ref parentNode, "BillingPeriodStart", true);
            BillingPeriodEnd = RASSerialize.Property<string>(BillingPeriodEnd, bLoad, ref parentNode, "BillingPeriodEnd", true);
        }
    }

    /// <summary>
    /// One subscription entry. Status comes from the LicenseStatus key and ExpiryDate from
    /// ASXGExpiryDate.
    /// </summary>
    public class Subscription : RASBaseGenericObj
    {
        public string Key { get; internal set; }
        public LicenseType Type { get; internal set; }
        public uint Quantity { get; internal set; }
        public SubscriptionState Status { get; internal set; }
        public string ExpiryDate { get; internal set; }
        public string LastFarmUsed { get; internal set; }
        internal override string GetObjectTableDesc()
        {
            return "RAS Subscription Information";
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            Key = RASSerialize.Property<string>(Key, bLoad, ref parentNode, "Key", true);
            Type = RASSerialize.Property<LicenseType>(Type, bLoad, ref parentNode, "LicenseType", true);
            Quantity = RASSerialize.Property<uint>(Quantity, bLoad, ref parentNode, "Quantity", true);
            Status = RASSerialize.Property<SubscriptionState>(Status, bLoad, ref parentNode, "LicenseStatus", true);
            ExpiryDate = RASSerialize.Property<string>(ExpiryDate, bLoad, ref parentNode, "ASXGExpiryDate", true);
            LastFarmUsed = RASSerialize.Property<string>(LastFarmUsed, bLoad, ref parentNode, "LastFarm", true);
        }
    }

    public class Subscriptions : RASBaseGenericObj
    {
        public List<Subscription> SubscriptionsList { get; internal set; }
        public Subscriptions()
        {
            SubscriptionsList = new List<Subscription>();
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Subscriptions List";
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            // Each element is read or written as a Subscription child node named with the
            // item_0000 pattern.
            RASSerialize.List(
                (IList)SubscriptionsList, bLoad, ref parentNode,
                "item_0000", 0, false
            );
        }
    }
    public class LicenseSubTypeResolver : SubTypeResolver
    {
        /// <summary>
        /// Returns null when there is no extractor or no data. Otherwise it pulls the identifier
        /// values keyed by type and casts the LicenseType entry to pick the class.
        /// </summary>
        public override RASSerilazableObj GetSubType(RASSerializeLib.IdentifierExtractor identifierExtractor)
        {
            if (identifierExtractor == null || identifierExtractor.data == null)
                return null;

            Dictionary<Type, uint> packedIDS = identifierExtractor.GetIdentifiers(this);

            LicenseType licenceType = (LicenseType)GetValueFromDictionary(packedIDS, typeof(LicenseType));

            return GetLicenseSubType(licenceType);
        }

        /// <summary>
        /// JSON and XML share the same single LicenseType identifier.
        /// </summary>
        public override Dictionary<Type, string> GetJsonIdentifiers()
        {
            return GetXMLIdentifiers();
        }
        public override Dictionary<Type, string> GetXMLIdentifiers()
        {
            // The dictionary is rebuilt on every call and stored in the inherited identifiers
            // field before it is returned.
            identifiers = new Dictionary<Type, string>
            {
                { typeof(LicenseType), "LicenseType" }
            };

            return identifiers;
        }

        private License GetLicenseSubType(LicenseType type)
        {
            // SPLA maps to LicensePP, and SaaS and PerpetualUpgrade map to plain License. Any
            // other value, including one not named in the enum, maps to LicenseExt.
            switch (type)
            {
                case LicenseType.SPLA:
                    return new LicensePP();
                case LicenseType.SaaS:
                case LicenseType.PerpetualUpgrade:
                    return new License();
                default:
                    return new LicenseExt();
            }
        }
    }

    public class ActiveUser : RASBaseGenericObj
    {
        public string Username { get; internal set; }
        public List<string> Devices { get; internal set; }
        public uint UserSessions { get; internal set; }

        public ActiveUser()
        {
            Devices = new List<string>();
        }

        internal override string GetObjectTableDesc()
        {
            return "Active User";
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            // The User value packs a name and an optional device list as name;dev1,dev2. For
            // example, "user1;PC-A, PC-B" gives Username user1 and the trimmed Devices PC-A and
            // PC-B. With no semicolon the whole value becomes Username. With two or more
            // semicolons there are more than two parts, so no devices are added. Devices is
            // appended to, not cleared.
            string tempUser = string.Empty;
            tempUser = RASSerialize.Property<string>(tempUser, bLoad, ref parentNode, "User", true);

            var userParts = tempUser.Split(new char[] { ';' });

            Username = userParts[0];     
            if (userParts.Length == 2)
            {
                // Break down devices
                var devices = userParts[1].Split(new char[] { ',' });

                foreach (var device in devices)
                {
                    Devices.Add(device.Trim());
                }
            }

            UserSessions = RASSerialize.Property<uint>(UserSessions, bLoad, ref parentNode, "ConnSess", true);
        }
    }

    public class LicenseUsage : RASBaseGenericObj
    {
        public List<ActiveUser> ActiveUsers { get; internal set; }
        public LicenseUsage()
        {
            ActiveUsers = new List<ActiveUser>();
        }

        internal override string GetObjectTableDesc()
        {
            return "License Usage";
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            // Active users are read or written as child nodes named with the User0000 pattern.
            RASSerialize.List(
                (IList)ActiveUsers, bLoad, ref parentNode,
                "User0000", 0, false
            );
        }
    }
    #region links
    /// <summary>
    /// Information container for a Links list object:
    /// Object_LinkList_Target[n]_Link[m]
    ///     Id
    ///     SourceType
    ///     SourceId
    ///     TargetType
    ///     TargetId
    /// </summary>
    internal class LinksObj : RASSerilazableObj
    {
        internal uint Id { get; set; }
        internal uint SourceType { get; set; }
        internal uint SourceId { get; set; }
        internal uint TargetType { get; set; }
        internal uint TargetId { get; set; }

        public LinksObj() { }
        /// <summary>
        /// Ties a new link to a site and gives it an Id; LinksList passes its next free Id here.
        /// </summary>
        internal LinksObj(uint siteid, uint id)
        {
            m_SiteId = siteid;
            Id = id;
        }

        internal void Update(uint sourcetype, uint sourceid, uint targettype, uint targetid)
        {
            SourceType = sourcetype;
            SourceId = sourceid;
            TargetType = targettype;
            TargetId = targetid;
        }
        /// <summary>
        /// Links are serialized only as items inside LinksList, so the standalone table description
        /// and SerializeObject entry points both throw NotSupportedException.
        /// </summary>
        internal override string GetObjectTableDesc()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Key names differ from the property names: SourceType is stored as LinkInfo and
        /// TargetType as LinkType.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            Id = RASSerialize.Property<uint>(Id, bLoad, ref parentNode, "ID", true);
            TargetId = RASSerialize.Property<uint>(TargetId, bLoad, ref parentNode, "LinkTarget", true);
            SourceId = RASSerialize.Property<uint>(SourceId, bLoad, ref parentNode, "LinkSource", true);
            SourceType = RASSerialize.Property<uint>(SourceType, bLoad, ref parentNode, "LinkInfo", true);
            TargetType = RASSerialize.Property<uint>(TargetType, bLoad, ref parentNode, "LinkType", true);
        }

        internal override bool SerializeObject(IRemoteSettings session, bool bLoad, ref System.Xml.XmlDocument xmlDoc, ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, System.Xml.XmlDocument xmlAdminDoc = null, bool hasPerSiteSett = false, bool comingFromNewProc = false)
        {
            throw new System.NotSupportedException();
        }
    }

    internal class LinksList
    {
        private bool m_bLoad = false;
        private System.Xml.XmlNode m_parentNode = null;
        private uint m_sourceType = 0;
        private uint m_sourceId = 0;
        /// <summary>
        /// Holds one more than the highest loaded Id, or 0 for an empty list. Each link created
        /// during a save takes this value and then increments it.
        /// </summary>
        private uint m_nextId = 0;
        private uint m_siteId = 0;
        private List<LinksObj> m_LinkList = new List<LinksObj>();

        /// <summary>
        /// All the work happens in the constructor: load, then the action, then a save when bLoad
        /// is false, so a caller's Serialize calls must happen inside the action. The list is
        /// always read from the node first, even for a save, so existing links keep their Ids and
        /// are updated in place.
        /// </summary>
        internal LinksList(bool bLoad, ref System.Xml.XmlNode parentNode, uint SourceType, uint SiteId, uint SourceId, System.Action<LinksList> action)
        {
            //Store data
            m_bLoad = bLoad;
            m_parentNode = parentNode;
            m_sourceType = SourceType;
            m_siteId = SiteId;
            m_sourceId = SourceId;

            //Load the list, compute next unassigned Id
            RASSerialize.List((IList)m_LinkList, true, ref parentNode, RASLinksObject.__Links__.ToString() + "/item_0", 0, false);
            if (m_LinkList.Count > 0)
            {
                // Sorting by Id puts the largest Id last. For example, loaded Ids 3, 0 and 7 sort
                // to 0, 3, 7, and m_nextId becomes 8.
                m_LinkList.Sort(delegate (LinksObj x, LinksObj y)
                {
                    return x.Id.CompareTo(y.Id);
                });

                LinksObj cr = m_LinkList[m_LinkList.Count - 1];

                m_nextId = cr.Id + 1;
            }
            else
                m_nextId = 0;

            //Call whatever serialization the caller wants
            action(this);

            //Save List if needed
            if (!m_bLoad)
                RASSerialize.List((IList)m_LinkList, m_bLoad, ref m_parentNode, RASLinksObject.__Links__.ToString() + "/item_0", 0, false);
        }

        /// <summary>
        /// Matches a link by target type alone and takes the first match. On load it returns the
        /// stored TargetId, or 0 when no link of that type exists. On save it creates the link if
        /// missing, overwrites its source and target fields and returns TargetId unchanged, so one
        /// assignment at the call site works in both directions.
        /// </summary>
        internal uint Serialize(uint TargetId, RASLinksObject linksObject)
        {
            uint TargetType = (uint)linksObject;

            //Search for link
            LinksObj currLink = m_LinkList.Find(i => i.TargetType == TargetType);

            if (m_bLoad)
            {
                //Return link if found
                if (currLink != null)
                    return currLink.TargetId;
                else
                    return 0;
            }
            else
            {
                //Create link if needed, increment nextId
                if (currLink == null)
                {
                    // Post-increment: the new link takes the current m_nextId and the counter
                    // moves on, so Ids created in one save do not collide with loaded ones.
                    currLink = new LinksObj(m_siteId, m_nextId++);
                    m_LinkList.Add(currLink);
                }

                //Assign what we have
                currLink.Update(m_sourceType, m_sourceId, TargetType, TargetId);

                //Return what we saved
                return TargetId;
            }
        }
    }
    #endregion
}
