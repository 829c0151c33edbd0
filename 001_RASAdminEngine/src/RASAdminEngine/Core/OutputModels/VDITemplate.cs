/*
 * Models VDI templates, their site-wide settings, license keys, agent status and pool members, and
 * moves each of them to and from XML. Each class has one Serialize method that both loads and
 * saves, chosen by bLoad. Each RASSerialize call is assigned back to its property, so the same
 * line serves both directions. VDITemplate keeps its inheritable session and security options in
 * m_InheritedDefSett and forwards several public properties to it. It also decrypts its stored
 * domain password through the session to query Active Directory in SetDomainOU. Ordering compares
 * base values first, then each class's own fields in a fixed order, and hash codes XOR the fields
 * together.
 */
using RASAdminEngine.Core.Process;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security;
using System.Text.RegularExpressions;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Holds one VDI template: where guests come from, guest counts and naming, clone and
    /// image-prep choices, a SysPrep identity block with encrypted passwords, and a set of
    /// inheritable default settings.
    /// </summary>
    public class VDITemplate : RASBaseObjWithId, IComparable<VDITemplate>
    {
        /// <summary>
        /// Created in the constructor and never replaced here. The Inherit*, Session*,
        /// PerformAction*, IsUsersGrantedRDPermissions and GroupType properties read and write it.
        /// Serialize handles it last, and CompareToValues ends by comparing it.
        /// </summary>
        internal InheritedVDIGuestDefaultSettings m_InheritedDefSett;

        /// <summary>
        /// The setter accepts any string; VerifyTemplateName is a separate static check that this
        /// property does not call.
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
            internal set
            {
                m_Name = value;
            }
        }

        /// <summary>
        /// Reads and writes m_SiteId. Serialize passes this value into the inherited settings after
        /// reading or writing it.
        /// </summary>
        public uint SiteId
        {
            get
            {
                return m_SiteId;
            }
            set
            {
                m_SiteId = value;
            }
        }

        public bool Enabled { get; internal set; }
        public VDITemplateType TemplateType { get; internal set; }
        public uint VDIHostId { get; internal set; }
        public uint MaxGuests { get; internal set; }
        public uint PreCreatedGuests { get; internal set; }
        public uint GuestsToCreate { get; internal set; }
        /// <summary>
        /// Derived from Duration by integer division, so a Duration of 150 gives 2 and any
        /// remainder is dropped. Only Duration is serialized; this value is recomputed on each
        /// read.
        /// </summary>
        public uint UnusedGuestDurationMins
        {
            get
            {
                return Duration / 60;
            }
        }
        public string VDIGuestId { get; internal set; }

        public string PhysicalHostId { get; internal set; }
        public string PhysicalHostName { get; internal set; }
        public string FolderId { get; internal set; }
        public string FolderName { get; internal set; }
        public string SubFolderName { get; internal set; }
        public string GuestNameFormat { get; internal set; }
        public string NativePoolId { get; internal set; }
        public string NativePoolName { get; internal set; }
        /// <summary>
        /// Has no storage of its own; it is FullClone unless LinkedClone is true.
        /// </summary>
        public VDICloneMethod CloneMethod
        {
            get
            {
                if (LinkedClone)
                    return VDICloneMethod.LinkedClone;
                return VDICloneMethod.FullClone;
            }
        }
        public bool LinkedClone { get; internal set; }
        public bool UseDefAgentSettings { get; internal set; }

        public bool DeleteUnusedGuests {get; internal set; }
        /// <summary>
        /// Has no storage of its own; it is KMS unless IsMAK is true.
        /// </summary>
        public VDILicenseType LicenseKeyType
        {
            get
            {
                if (IsMAK)
                    return VDILicenseType.MAK;
                return VDILicenseType.KMS;
            }
        }
        public bool IsMAK { get; internal set; }
        public List<VDITemplateLicKey> LicKeys { get; internal set; }
        /// <summary>
        /// Has no storage of its own; it is SysPrep unless IsRASPrep is true.
        /// </summary>
        public VDIImagePrepTool
            ImagePrepTool
        {
            get
            {
                if (IsRASPrep)
                    return VDIImagePrepTool.RASPrep;
                return VDIImagePrepTool.SysPrep;
            }
        }
        public bool IsRASPrep { get; internal set; }
        /// <summary>
        /// After a load, an empty value or the literal "%ID%" is replaced by GuestNameFormat, so
        /// this never stays empty when a SysPrep node was read.
        /// </summary>
        public string ComputerName { get; internal set; }

        public string OwnerName { get; internal set; }
        public string Organization { get; internal set; }
        public string Administrator { get; internal set; }
        public string Domain { get; internal set; }

        public string DomainOrgUnit { get; internal set; }

        internal bool x64 { get; set; }
        internal uint OSMajorVersion { get; set; }
        internal string SnapshotForLinkedClone { get; set; }
        internal bool PassUnicode { get; set; }
        internal UInt32 UniqKey { get; set; }
        internal UInt32 Duration { get; set; }
        /// <summary>
        /// Holds the bytes decoded from the session's base64 encryption output, not plain text.
        /// GetEncPassword produces them and GetTemplatePassword reverses them. When saving with a
        /// SysPrep node present, Serialize reads their Length, so both must be non-null then.
        /// </summary>
        internal byte[] DomainPassword { get; set; }
        internal byte[] AdminPassword { get; set; }


        /// <summary>
        /// The RDSH variant of each limit below is the smaller value: 20 against 10, 3 against 1,
        /// and 3 against 1.
        /// </summary>
        internal const string FakeUnitTestName = "FAKE-VDI-TEMPLATE";
        internal const int TemplateMaxGuests = 20;
        internal const int TemplateMaxGuestsRDSH = 10;
        internal const int TemplatePreCreatedGuests = 3;
        internal const int TemplatePreCreatedGuestsRDSH = 1;
        internal const int TemplateGuestsToCreate = 3;
        internal const int TemplateGuestsToCreateRDSH = 1;

        /// <summary>
        /// This property and the ones down to GroupType store nothing in the template itself.
        /// Changing them changes m_InheritedDefSett, which is what gets serialized and compared.
        /// </summary>
        public bool InheritDefVDIActionSettings
        {
            get
            {
                return m_InheritedDefSett.InheritDefVDIActionSettings;
            }
            internal set
            {
                m_InheritedDefSett.InheritDefVDIActionSettings = value;
            }
        }
        public bool InheritDefVDISecuritySettings
        {
            get
            {
                return m_InheritedDefSett.InheritDefVDISecuritySettings;
            }
            internal set
            {
                m_InheritedDefSett.InheritDefVDISecuritySettings = value;
            }
        }
        public uint SessionResetTimeoutSec
        {
            get
            {
                return m_InheritedDefSett.SessionResetTimeoutSec;
            }
            internal set
            {
                m_InheritedDefSett.SessionResetTimeoutSec = value;
            }
        }
        public SessionAction SessionAction
        {
            get
            {
                return m_InheritedDefSett.SessionAction;
            }
            internal set
            {
                m_InheritedDefSett.SessionAction = value;
            }
        }
        public PerformAction PerformAction
        {
            get
            {
                return m_InheritedDefSett.PerformAction;
            }
            internal set
            {
                m_InheritedDefSett.PerformAction = value;
            }
        }
        public uint PerformActionAfterSec
        {
            get
            {
                return m_InheritedDefSett.PerformActionAfterSec;
            }
            internal set
            {
                m_InheritedDefSett.PerformActionAfterSec = value;
            }
        }
        public bool IsUsersGrantedRDPermissions
        {
            get
            {
                return m_InheritedDefSett.IsUsersGrantedRDPermissions;
            }
            internal set
            {
                m_InheritedDefSett.IsUsersGrantedRDPermissions = value;
            }
        }
        public UserGroupTypes GroupType
        {
            get
            {
                return m_InheritedDefSett.GroupType;
            }
            internal set
            {
                m_InheritedDefSett.GroupType = value;
            }
        }


        /// <summary>
        /// Both objects must exist before any property access, Serialize or comparison, because the
        /// forwarding properties, the SysPrep list load and CompareToValues all dereference them
        /// without null checks.
        /// </summary>
        public VDITemplate()
        {
            m_InheritedDefSett = new InheritedVDIGuestDefaultSettings();
            LicKeys = new List<VDITemplateLicKey>();
        }

        /// <summary>
        /// VDITemplateAgentInfo returns the same table id.
        /// </summary>
        internal override UInt32 GetDBTableID()
        {
            return 5; //RAS_TEMPLATE_INFO
        }
        internal override string GetObjectTableDesc()
        {
            return "RAS VDI Template";
        }

        /// <summary>
        /// Only the inherited settings object has overrides to load, so the work is delegated
        /// entirely to it.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            m_InheritedDefSett.LoadOverriddenSetings(session);
        }

        /// <summary>
        /// Writes and reads the flat template fields directly under parentNode. The SysPrep fields
        /// go under a separate SysPrep node, and the inherited settings come last. The element
        /// names passed here are the on-wire names and must stay as they are for existing XML to
        /// load.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Name = RASSerialize.Property<string>(Name, bLoad, ref parentNode, "Name");
            SiteId = RASSerialize.Property<UInt32>(SiteId, bLoad, ref parentNode, "SiteID");
            Enabled = RASSerialize.Property<bool>(Enabled, bLoad, ref parentNode, "Enabled");
            TemplateType = RASSerialize.Property<VDITemplateType>(TemplateType, bLoad, ref parentNode, "TemplType");
            GuestNameFormat = RASSerialize.Property<string>(GuestNameFormat, bLoad, ref parentNode, "GstName");
            FolderId = RASSerialize.Property<string>(FolderId, bLoad, ref parentNode, "FldrID");
            FolderName = RASSerialize.Property<string>(FolderName, bLoad, ref parentNode, "FldrName");
            SubFolderName = RASSerialize.Property<string>(SubFolderName, bLoad, ref parentNode, "SbFldrName");
            PhysicalHostId = RASSerialize.Property<string>(PhysicalHostId, bLoad, ref parentNode, "PHostID");
            PhysicalHostName = RASSerialize.Property<string>(PhysicalHostName, bLoad, ref parentNode, "PHostName");
            NativePoolId = RASSerialize.Property<string>(NativePoolId, bLoad, ref parentNode, "PoolID");
            NativePoolName = RASSerialize.Property<string>(NativePoolName, bLoad, ref parentNode, "PoolName");
            VDIHostId = RASSerialize.Property<UInt32>(VDIHostId, bLoad, ref parentNode, "HstID");
            UseDefAgentSettings = RASSerialize.Property<bool>(UseDefAgentSettings, bLoad, ref parentNode, "UseDefAgentSett");
            LinkedClone = RASSerialize.Property<bool>(LinkedClone, bLoad, ref parentNode, "LinkedClone");
            DeleteUnusedGuests = RASSerialize.Property<bool>(DeleteUnusedGuests, bLoad, ref parentNode, "DelGsts");
            MaxGuests = RASSerialize.Property<UInt32>(MaxGuests, bLoad, ref parentNode, "MaxGsts");
            PreCreatedGuests = RASSerialize.Property<UInt32>(PreCreatedGuests, bLoad, ref parentNode, "MaxPreGsts");
            GuestsToCreate = RASSerialize.Property<UInt32>(GuestsToCreate, bLoad, ref parentNode, "GstsToCrt");
            Duration = RASSerialize.Property<UInt32>(Duration, bLoad, ref parentNode, "Dur");
            x64 = RASSerialize.Property<bool>(x64, bLoad, ref parentNode, "x64");
            OSMajorVersion = RASSerialize.Property<UInt32>(OSMajorVersion, bLoad, ref parentNode, "OSMajVer");
            VDIGuestId = RASSerialize.Property<string>(VDIGuestId, bLoad, ref parentNode, "ProvID");
            SnapshotForLinkedClone = RASSerialize.Property<string>(SnapshotForLinkedClone, bLoad, ref parentNode, "SnapshotForLinkedClone");
            UniqKey = RASSerialize.Property<UInt32>(UniqKey, bLoad, ref parentNode, "UniqKey");
            // The leading "//" makes this an XPath search from the document root, not only below
            // parentNode, so it returns the first SysPrep element anywhere in the owning document.
            // If none exists, the whole block is skipped and its properties keep their current
            // values.
            XmlNode sysPrepNode = parentNode.SelectSingleNode("//SysPrep");
            if ( sysPrepNode != null)
            {
                IsMAK = RASSerialize.Property<bool>(IsMAK, bLoad, ref sysPrepNode, "IsMAK");
                IsRASPrep = RASSerialize.Property<bool>(IsRASPrep, bLoad, ref sysPrepNode, "RASprep");
                ComputerName = RASSerialize.Property<string>(ComputerName, bLoad, ref sysPrepNode, "ComputerName");
                OwnerName = RASSerialize.Property<string>(OwnerName, bLoad, ref sysPrepNode, "Owner");
                Organization = RASSerialize.Property<string>(Organization, bLoad, ref sysPrepNode, "Org");
                Administrator = RASSerialize.Property<string>(Administrator, bLoad, ref sysPrepNode, "DomAdminUser");
                Domain = RASSerialize.Property<string>(Domain, bLoad, ref sysPrepNode, "DomOrWkgrp");
                DomainOrgUnit = RASSerialize.Property<string>(DomainOrgUnit, bLoad, ref sysPrepNode, "DomOU");
                PassUnicode = RASSerialize.Property<bool>(PassUnicode, bLoad, ref sysPrepNode, "PassUnicode");
                // License keys live under LicKeys, with the item path passed as
                // "LicKeys/item_0000". Each item is a VDITemplateLicKey using its own Key and Max
                // elements.
                RASSerialize.List(LicKeys, bLoad, ref sysPrepNode, "LicKeys/item_0000");

                // The fallback runs only on load and after GuestNameFormat has been read above, so
                // for example a stored "%ID%" becomes whatever GuestNameFormat was loaded.
                if (bLoad)
                {
                    if ( String.IsNullOrEmpty(ComputerName) || ComputerName.Equals("%ID%") )
                        ComputerName = GuestNameFormat;
                }

                // On save, a password node is written only for a non-empty array. An empty
                // password therefore produces no Password_Admin or Password_Dom element at all.
                if (!bLoad)
                {
                    if ( AdminPassword.Length > 0 )
                        AdminPassword = RASSerialize.Property<byte[]>(AdminPassword, bLoad, ref sysPrepNode, "Password_Admin");
                    if ( DomainPassword.Length > 0 )
                        DomainPassword = RASSerialize.Property<byte[]>(DomainPassword, bLoad, ref sysPrepNode, "Password_Dom");
                }
                else
                {
                    // Both password reads share one try. A SerializationException from either
                    // read, including one raised after the admin password was already read, leaves
                    // both passwords as empty arrays rather than a half-loaded pair.
                    try
                    {
                        AdminPassword = RASSerialize.Property<byte[]>(AdminPassword, bLoad, ref sysPrepNode, "Password_Admin");
                        DomainPassword = RASSerialize.Property<byte[]>(DomainPassword, bLoad, ref sysPrepNode, "Password_Dom");
                    }
                    catch (SerializationException)
                    {
                        DomainPassword = new byte[0];
                        AdminPassword = new byte[0];
                    }
                }
            }

            // The site id is pushed into the inherited settings before their Serialize call, and
            // after SiteId itself was loaded or saved above, so on load they receive the freshly
            // read site.
            m_InheritedDefSett.SetSiteId(SiteId);
            m_InheritedDefSett.Serialize(bLoad, ref parentNode);
        }

        /// <summary>
        /// Looks up targetOU under domain in Active Directory and, on success, stores the found OU
        /// path in DomainOrgUnit and returns true. It binds with Administrator and the decrypted
        /// DomainPassword, asks a DirectorySearcher for the first organizationalUnit object under
        /// that path, and keeps the part of the result path from "OU=" onward. Every failure
        /// returns false with a message in error, and DomainOrgUnit is then left unchanged.
        /// </summary>
        internal bool SetDomainOU(IRemoteSettings session, string domain, string targetOU, out string error)
        {
            error = "";

            // An empty OU is rejected before any decryption or directory access takes place.
            if (string.IsNullOrEmpty(targetOU))
            {
                error = "Target OU information is missing.";
                return false;
            }

            try
            {
                // Decrypts through the session using PassUnicode, so PassUnicode must match how
                // DomainPassword was produced.
                string domainPass = GetTemplatePassword(session, DomainPassword);

                string brwsOUPath = String.Format("LDAP://{0}/{1}", domain, targetOU);

                System.DirectoryServices.DirectoryEntry entry = new System.DirectoryServices.DirectoryEntry(brwsOUPath, this.Administrator, domainPass);
                System.DirectoryServices.DirectorySearcher searcher = new System.DirectoryServices.DirectorySearcher(entry, "(objectCategory=organizationalUnit)");
                // FindOne returns null when nothing matches. Because the searcher's default scope
                // covers the whole subtree, the first OU found may be the base object itself.
                System.DirectoryServices.SearchResult res = searcher.FindOne();

                // If the returned path has no "OU=", IndexOf gives -1 and Substring throws. The
                // catch below turns that into a false result with an error message.
                if ( res != null && !String.IsNullOrEmpty(res.Path))
                {
                    //Example search result;
                    //"LDAP://dc01.corp.example/OU=Test,DC=CORP,DC=EXAMPLE"
                    //we want to turn anything before OU= including
                    DomainOrgUnit = res.Path.Substring(res.Path.IndexOf("OU="));
                    return true;
                }
            }
            catch(Exception ex )
            {
                // Catches every exception from decryption, binding, searching or trimming, and
                // puts the exception message after a fixed prefix.
                error = "Failed to get Target OU from Active Directory. " + ex.Message;
                return false;
            }

            // Reached when the search ran without error but found no OU, or found one with an
            // empty path.
            error = "Failed to find specified Target OU from Active Directory.";
            return false;
        }

        /// <summary>
        /// Accepts only letters, digits and hyphens, with at least one character, and rejects names
        /// made of digits alone. For example "Win10-Pool" passes, "12345" fails at the first check,
        /// "a_b" and "" fail at the second, and a null name makes Regex.IsMatch throw.
        /// </summary>
        public static bool VerifyTemplateName(string name)
        {
            //a purely numeric name cannot be used for template name
            if (Regex.IsMatch(name, @"^[0-9]+$"))
                return false;

            return Regex.IsMatch(name, @"^[a-zA-Z0-9-]+$");
        }

        /// <summary>
        /// Converts the secure string to plain text and passes it to the session with bufLen set to
        /// its character count. The session's result is treated as base64 and decoded into the byte
        /// form stored in AdminPassword or DomainPassword. A result that is not valid base64 makes
        /// FromBase64String throw FormatException.
        /// </summary>
        internal byte[] GetEncPassword(IRemoteSettings session, SecureString NewPassword)
        {
            string password = ProcessHelpers.SecureStringToString(NewPassword);
            string encPassword = "";
            UInt32 bufLen = (UInt32)password.Length;
            session.EncryptTemplatePassStr(password, ref encPassword, ref bufLen);
            return System.Convert.FromBase64String(encPassword);
        }

        /// <summary>
        /// Reverses GetEncPassword: the stored bytes are re-encoded as base64 and decrypted by the
        /// session, with PassUnicode telling it how to read the result.
        /// </summary>
        private string GetTemplatePassword(IRemoteSettings session, byte[] encPassword)
        {
            string decPassWord = "";

            var strBase64 = System.Convert.ToBase64String(encPassword);
            session.DecriptTemplatePassStr(strBase64, PassUnicode, ref decPassWord);

            return decPassWord;
        }

        /// <summary>
        /// Orders templates by the base values first, then by each field in the order below.
        /// Strings are null-coalesced, so null and "" compare equal. The duration is compared in
        /// whole minutes, so Durations of 120 and 150 compare equal because both give 2. This
        /// method does not compare the passwords, SnapshotForLinkedClone, UniqKey or PassUnicode.
        /// </summary>
        protected override int CompareToValues(RASBaseObjWithId other)
        {
            int result;

            result = base.CompareToValues(other);
            if (result != 0)
                return result;

            if (!(other is VDITemplate))
                return CompareTypes(other);

            VDITemplate vdiTempl = (VDITemplate)other;

            var thisName = Name ?? String.Empty;
            var otherName = vdiTempl.Name ?? String.Empty;
            result = thisName.CompareTo(otherName);
            if (result != 0)
                return result;

            var thisPHostID = PhysicalHostId ?? String.Empty;
            var otherPHostID = vdiTempl.PhysicalHostId ?? String.Empty;
            result = thisPHostID.CompareTo(otherPHostID);
            if (result != 0)
                return result;

            var thisPHostName = PhysicalHostName ?? String.Empty;
            var otherPHostName = vdiTempl.PhysicalHostName ?? String.Empty;
            result = thisPHostName.CompareTo(otherPHostName);
            if (result != 0)
                return result;

            var thisFldrID = FolderId ?? String.Empty;
            var otherFldrID = vdiTempl.FolderId ?? String.Empty;
            result = thisFldrID.CompareTo(otherFldrID);
            if (result != 0)
                return result;

            var thisFldrName = FolderName ?? String.Empty;
            var otherFldrName = vdiTempl.FolderName ?? String.Empty;
            result = thisFldrName.CompareTo(otherFldrName);
            if (result != 0)
                return result;

            var thisSbFldrName = SubFolderName ?? String.Empty;
            var otherSbFldrName = vdiTempl.SubFolderName ?? String.Empty;
            result = thisSbFldrName.CompareTo(otherSbFldrName);
            if (result != 0)
                return result;

            var thisGstName = GuestNameFormat ?? String.Empty;
            var otherGstName = vdiTempl.GuestNameFormat ?? String.Empty;
            result = thisGstName.CompareTo(otherGstName);
            if (result != 0)
                return result;

            var thisPoolID = NativePoolId ?? String.Empty;
            var otherPoolID = vdiTempl.NativePoolId ?? String.Empty;
            result = thisPoolID.CompareTo(otherPoolID);
            if (result != 0)
                return result;

            var thisCName = ComputerName ?? String.Empty;
            var otherCName = vdiTempl.ComputerName ?? String.Empty;
            result = thisCName.CompareTo(otherCName);
            if (result != 0)
                return result;

            var thisOrg = Organization ?? String.Empty;
            var otherOrg = vdiTempl.Organization ?? String.Empty;
            result = thisOrg.CompareTo(otherOrg);
            if (result != 0)
                return result;

            var thisOwner = OwnerName ?? String.Empty;
            var otherOwner = vdiTempl.OwnerName ?? String.Empty;
            result = thisOwner.CompareTo(otherOwner);
            if (result != 0)
                return result;

            var thisAdmin = Administrator ?? string.Empty;
            var otherAdmin = vdiTempl.Administrator ?? string.Empty;
            result = thisAdmin.CompareTo(otherAdmin);
            if (result != 0)
                return result;

            var thisDom = Domain ?? string.Empty;
            var otherDom = vdiTempl.Domain ?? string.Empty;
            result = thisDom.CompareTo(otherDom);
            if (result != 0)
                return result;

            var thisDomOu = DomainOrgUnit ?? string.Empty;
            var otherDomOu = vdiTempl.DomainOrgUnit ?? string.Empty;
            result = thisDomOu.CompareTo(otherDomOu);
            if (result != 0)
                return result;

            var thisPoolName = NativePoolName ?? string.Empty;
            var otherPoolName = vdiTempl.NativePoolName ?? string.Empty;
            result = thisPoolName.CompareTo(otherPoolName);
            if (result != 0)
                return result;

            var thisVDIGuestId = VDIGuestId ?? string.Empty;
            var otherVDIGuestId = vdiTempl.VDIGuestId ?? string.Empty;
            result = thisVDIGuestId.CompareTo(otherVDIGuestId);
            if (result != 0)
                return result;

            result = VDIHostId.CompareTo(vdiTempl.VDIHostId);
            if (result != 0)
                return result;

            result = MaxGuests.CompareTo(vdiTempl.MaxGuests);
            if (result != 0)
                return result;

            result = PreCreatedGuests.CompareTo(vdiTempl.PreCreatedGuests);
            if (result != 0)
                return result;

            result = GuestsToCreate.CompareTo(vdiTempl.GuestsToCreate);
            if (result != 0)
                return result;

            result = UnusedGuestDurationMins.CompareTo(vdiTempl.UnusedGuestDurationMins);
            if (result != 0)
                return result;

            result = LinkedClone.CompareTo(vdiTempl.LinkedClone);
            if (result != 0)
                return result;

            result = UseDefAgentSettings.CompareTo(vdiTempl.UseDefAgentSettings);
            if (result != 0)
                return result;

            result = DeleteUnusedGuests.CompareTo(vdiTempl.DeleteUnusedGuests);
            if (result != 0)
                return result;

            result = IsRASPrep.CompareTo(vdiTempl.IsRASPrep);
            if (result != 0)
                return result;

            result = IsMAK.CompareTo(vdiTempl.IsMAK);
            if (result != 0)
                return result;

            // Compares the key lists as sets in both directions with Except, which uses the keys'
            // default equality, so order and duplicates do not matter: [A, B] against [B, A]
            // continues on to x64. Any difference in either direction returns -1 whichever side
            // has the extra key.
            IEnumerable<VDITemplateLicKey> licDif = LicKeys.Except(vdiTempl.LicKeys);
            if ( licDif.Count() > 0 || vdiTempl.LicKeys.Except(LicKeys).Any() )
                return -1;

            result = x64.CompareTo(vdiTempl.x64);
            if (result != 0)
                return result;

            result = OSMajorVersion.CompareTo(vdiTempl.OSMajorVersion);
            if (result != 0)
                return result;

            result = Enabled.CompareTo(vdiTempl.Enabled);
            if (result != 0)
                return result;

            result = TemplateType.CompareTo(vdiTempl.TemplateType);
            if (result != 0)
                return result;

            // The inherited settings decide the order only when every other field is equal.
            return m_InheritedDefSett.CompareTo(vdiTempl.m_InheritedDefSett);
        }

        /// <summary>
        /// XORs the hashes of the same fields CompareToValues uses, again treating null strings as
        /// empty. LicKeys contributes the list object's own hash, since List&lt;T&gt; does not
        /// override GetHashCode, rather than a hash of the keys inside it.
        /// </summary>
        public override int GetHashCode()
        {
            var name = Name ?? String.Empty;
            var thisPHostID = PhysicalHostId ?? String.Empty;
            var thisPHostName = PhysicalHostName ?? String.Empty;
            var thisFldrID = FolderId ?? String.Empty;
            var thisFldrName = FolderName ?? String.Empty;
            var thisSbFldrName = SubFolderName ?? String.Empty;
            var thisGstName = GuestNameFormat ?? String.Empty;
            var thisPoolID = NativePoolId ?? String.Empty;
            var thisPoolName = NativePoolName ?? String.Empty;
            var thisCName = ComputerName ?? String.Empty;
            var thisOwner = OwnerName ?? String.Empty;
            var thisOrg = Organization ?? String.Empty;
            var thisAdmin = Administrator ?? string.Empty;
            var thisDom = Domain ?? string.Empty;
            var thisDomOu = DomainOrgUnit ?? string.Empty;
            var thisVDIGuestId = VDIGuestId ?? string.Empty;

            return base.GetHashCode() ^ name.GetHashCode() ^
                    IsMAK.GetHashCode() ^ thisCName.GetHashCode() ^ thisOwner.GetHashCode() ^ thisOrg.GetHashCode() ^ thisAdmin.GetHashCode() ^ thisDom.GetHashCode() ^ thisDomOu.GetHashCode() ^
                    thisPHostID.GetHashCode() ^ thisPHostName.GetHashCode() ^ thisFldrID.GetHashCode() ^ thisFldrName.GetHashCode() ^ thisSbFldrName.GetHashCode() ^ thisGstName.GetHashCode() ^
                    thisPoolID.GetHashCode() ^ thisPoolName.GetHashCode() ^ VDIHostId.GetHashCode() ^ MaxGuests.GetHashCode() ^ PreCreatedGuests.GetHashCode() ^ GuestsToCreate.GetHashCode() ^
                    UnusedGuestDurationMins.GetHashCode() ^ LinkedClone.GetHashCode() ^ UseDefAgentSettings.GetHashCode() ^ DeleteUnusedGuests.GetHashCode() ^ IsRASPrep.GetHashCode() ^
                    LicKeys.GetHashCode() ^ OSMajorVersion.GetHashCode() ^ x64.GetHashCode() ^ thisVDIGuestId.GetHashCode() ^ Enabled.GetHashCode() ^ TemplateType.GetHashCode() ^
                    m_InheritedDefSett.GetHashCode();
        }

        /// <summary>
        /// Delegates to the base CompareTo with the same argument.
        /// </summary>
        public int CompareTo(VDITemplate other)
        {
            return base.CompareTo(other);
        }
    }

    /// <summary>
    /// Holds the per-site template settings: a fail time and whether template settings are
    /// replicated. It is stored under table id 28.
    /// </summary>
    public class VDITemplateSettings : RASBaseGenericObj, IComparable<VDITemplateSettings>
    {
        public static UInt32 FAIL_TIME_DURATION_MIN = 4;

        public static UInt32 FAIL_TIME_DURATION_MAX = 720;

        public static UInt32 FAIL_TIME_DURATION_NEVER = 0;

        public UInt32 SiteId
        {
            get
            {
                return m_SiteId;
            }
            set
            {
                m_SiteId = value;
            }
        }

        public bool ReplicateVDITemplateSettings { get; internal set; }

        /// <summary>
        /// Serialized as "FailTime" and exposed publicly only through FailTimeHrs.
        /// </summary>
        internal UInt32 FailTime { get; set; }

        /// <summary>
        /// Uses two integer divisions by 60, so a FailTime of 9000 gives 150 and then 2, dropping
        /// the remainder.
        /// </summary>
        public UInt32 FailTimeHrs
        {
            get
            {
                return FailTime / 60 / 60;
            }
        }

        internal override UInt32 GetDBTableID()
        {
            return 28; //RAS_TEMPLATE_SETTINGS
        }
        internal override string GetObjectTableDesc()
        {
            return "RAS VDI Template settings";
        }

        /// <summary>
        /// Only FailTime and the replication flag are written here; SiteId is not among the
        /// serialized elements.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            FailTime = RASSerialize.Property<UInt32>(FailTime, bLoad, ref parentNode, "FailTime");
            ReplicateVDITemplateSettings = RASSerialize.Property<bool>(ReplicateVDITemplateSettings, bLoad, ref parentNode, "RepPG");
        }

        /// <summary>
        /// After the base and type checks, orders by FailTime and then by the replication flag.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int result;

            result = base.CompareToValues(other);
            if (result != 0)
                return result;

            if (!(other is VDITemplateSettings))
                return CompareTypes(other);

            VDITemplateSettings vdiTempl = (VDITemplateSettings)other;

            result = FailTime.CompareTo(vdiTempl.FailTime);
            if (result != 0)
                return result;

            result = ReplicateVDITemplateSettings.CompareTo(vdiTempl.ReplicateVDITemplateSettings);
            return result;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^
                    ReplicateVDITemplateSettings.GetHashCode() ^ FailTime.GetHashCode();
        }

        public int CompareTo(VDITemplateSettings other)
        {
            return base.CompareTo(other);
        }
    }

    /// <summary>
    /// Holds one license key and its limit. It appears as an item of a template's LicKeys, has no
    /// table of its own, and is serialized under Key and Max.
    /// </summary>
    public class VDITemplateLicKey : RASBaseGenericObj, IComparable<VDITemplateLicKey>
    {
        public VDITemplateLicKey()
        {

        }

        public VDITemplateLicKey(string key, UInt32 limit)
        {
            LicenseKey = key;
            KeyLimit = limit;
        }

        public string LicenseKey { get; internal set; }
        public UInt32 KeyLimit { get; internal set; }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            LicenseKey = RASSerialize.Property<string>(LicenseKey, bLoad, ref parentNode, "Key");
            KeyLimit = RASSerialize.Property<UInt32>(KeyLimit, bLoad, ref parentNode, "Max");
        }
        internal override UInt32 GetDBTableID()
        {
            return 0; //N/A
        }
        internal override string GetObjectTableDesc()
        {
            return NoTableDesc();
        }

        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int result;

            result = base.CompareToValues(other);
            if (result != 0)
                return result;

            if (!(other is VDITemplateLicKey))
                return CompareTypes(other);

            VDITemplateLicKey licKey = (VDITemplateLicKey)other;

            // LicenseKey is not null-coalesced here, so this comparison needs a non-null key on
            // this instance.
            result = LicenseKey.CompareTo(licKey.LicenseKey);
            if (result != 0)
                return result;

            result = KeyLimit.CompareTo(licKey.KeyLimit);

            return result;
        }
        public int CompareTo(VDITemplateLicKey other)
        {
            return base.CompareTo(other);
        }
    }

    /// <summary>
    /// Extends the base agent information with two template flags: whether any clone is running and
    /// whether maintenance mode is on. It uses table id 5 and status object type 6.
    /// </summary>
    public class VDITemplateAgentInfo : RASAgentInfo, IComparable<VDITemplateAgentInfo>
    {
        public bool CloneInProgress { get; internal set; }
        public bool MaintenanceMode { get; internal set; }

        public VDITemplateAgentInfo()
        {

        }
        internal override UInt32 GetDBTableID()
        {
            return 5; //RAS_TEMPLATE_INFO
        }
        internal override UInt32 GetStatusObjType()
        {
            return 6; //STATUS_TEMPLATE_NAME
        }
        internal override string GetObjectTableDesc()
        {
            return "VDI Template Agent Information";
        }

        /// <summary>
        /// The base fields are handled first. The two template flags are then read or written only
        /// when ServerType is VDITemplate; for any other server type they keep their current
        /// values.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            if (ServerType != RASServerType.VDITemplate)
                return;

            MaintenanceMode = RASSerialize.Property<bool>(MaintenanceMode, bLoad, ref parentNode, "MaintenanceMode", false);
            CloneInProgress = RASSerialize.Property<bool>(CloneInProgress, bLoad, ref parentNode, "AnyCloneInProg", false);
        }

        /// <summary>
        /// After the base and type checks, orders by CloneInProgress and then by MaintenanceMode.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int result;

            result = base.CompareToValues(other);
            if (result != 0)
                return result;

            if (!(other is VDITemplateAgentInfo))
                return CompareTypes(other);

            VDITemplateAgentInfo vdiAgent = (VDITemplateAgentInfo)other;

            result = CloneInProgress.CompareTo(vdiAgent.CloneInProgress);
            if (result != 0)
                return result;

            result = MaintenanceMode.CompareTo(vdiAgent.MaintenanceMode);
            
            return result;
        }

        /// <summary>
        /// Combines the base hash with both flags, so the hash tracks the same fields this class
        /// compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^
                    CloneInProgress.GetHashCode() ^ MaintenanceMode.GetHashCode();
        }

        public int CompareTo(VDITemplateAgentInfo other)
        {
            return base.CompareTo(other);
        }
    }

    /// <summary>
    /// Base type for the entries of a VDI pool, holding the shared Id, Name and Type.
    /// VDIPoolMemberFactory builds the concrete subclass that matches the serialized type.
    /// </summary>
    public class VDIPoolMember : RASBaseGenericObj, IComparable<VDIPoolMember>
    {
        public UInt32 Id { get; internal set; }
        public string Name { get; internal set; }
        public VDIPoolMemberType Type { get; internal set; }

        public VDIPoolMember()
        {

        }

        /// <summary>
        /// Returns 0, since pool members are not tied to a table id of their own.
        /// </summary>
        internal override UInt32 GetDBTableID()
        {
            return 0;
        }
        internal override string GetObjectTableDesc()
        {
            return "VDI Pool Member";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Id = RASSerialize.Property<UInt32>(Id, bLoad, ref parentNode, "ID");
            Name = RASSerialize.Property<string>(Name, bLoad, ref parentNode, "Name");
            Type = RASSerialize.Property<VDIPoolMemberType>(Type, bLoad, ref parentNode, "Typ");
        }

        /// <summary>
        /// Left empty because a pool member has no overridden settings to load.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {

        }

        /// <summary>
        /// After the base and type checks, orders by Id, then Name with null treated as "", then
        /// Type.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int result;

            result = base.CompareToValues(other);
            if (result != 0)
                return result;

            if (!(other is VDIPoolMember))
                return CompareTypes(other);

            VDIPoolMember member = (VDIPoolMember)other;

            result = Id.CompareTo(member.Id);
            if (result != 0)
                return result;

            var name = Name ?? String.Empty;
            var otherName = member.Name ?? String.Empty;
            result = name.CompareTo(otherName);
            if (result != 0)
                return result;

            result = Type.CompareTo(member.Type);

            return result;
        }

        /// <summary>
        /// Uses the same null-to-empty rule as the comparison, so a null Name and "" hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            var Name1 = Name ?? String.Empty;

            return base.GetHashCode() ^ Id.GetHashCode() ^ Name1.GetHashCode() ^ Type.GetHashCode();
        }
        public int CompareTo(VDIPoolMember other)
        {
            return base.CompareTo(other);
        }

        /// <summary>
        /// Maps each of the four known member types to a new, otherwise empty subclass instance.
        /// Any other value returns null, so callers must handle a null result.
        /// </summary>
        public static VDIPoolMember GetNewVDIPoolMemberObject(VDIPoolMemberType type)
        {
            if (type == VDIPoolMemberType.ALLGUESTINHOST)
                return new VDIPoolMemberAllGuestInHost();

            if (type == VDIPoolMemberType.GUEST)
                return new VDIPoolMemberGuest();

            if (type == VDIPoolMemberType.NATIVEPOOL)
                return new VDIPoolMemberNativePool();

            if (type == VDIPoolMemberType.TEMPLATEGUEST)
                return new VDIPoolMemberTemplateGuest();

            return null;
        }

        /// <summary>
        /// Reads the Typ child directly under rootNode, parses its text as an unsigned number and
        /// casts it to the enum. It returns only an empty instance of the matching class and reads
        /// no other fields. A missing Typ node throws NullReferenceException, non-numeric text
        /// throws FormatException, and an unknown number yields null.
        /// </summary>
        public static RASSerilazableObj VDIPoolMemberFactory(XmlNode rootNode)
        {
            VDIPoolMemberType type = (VDIPoolMemberType)UInt32.Parse(rootNode.SelectSingleNode("Typ").InnerText);
            return GetNewVDIPoolMemberObject(type);
        }
    }

    /// <summary>
    /// Pool member that covers every guest in one VDI host, identified by VDIHostId. Its
    /// constructor fixes Type to ALLGUESTINHOST.
    /// </summary>
    public class VDIPoolMemberAllGuestInHost : VDIPoolMember , IComparable<VDIPoolMemberAllGuestInHost>
    {
        public UInt32 VDIHostId { get; set; }

        public VDIPoolMemberAllGuestInHost()
            :base()
        {
            Type = VDIPoolMemberType.ALLGUESTINHOST;
        }

        internal override string GetObjectTableDesc()
        {
            return "VDI Pool Member (All Guest In Host)";
        }

        /// <summary>
        /// Shares the parent's node: Id, Name and Typ come first, then the host id under the
        /// element name "Servers".
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            VDIHostId = RASSerialize.Property<UInt32>(VDIHostId, bLoad, ref parentNode, "Servers");
        }

        /// <summary>
        /// After the base and type checks, only VDIHostId is left to order by.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int result;

            result = base.CompareToValues(other);
            if (result != 0)
                return result;

            if (!(other is VDIPoolMemberAllGuestInHost))
                return CompareTypes(other);

            VDIPoolMemberAllGuestInHost member = (VDIPoolMemberAllGuestInHost)other;

            result = VDIHostId.CompareTo(member.VDIHostId);

            return result;
        }

        /// <summary>
        /// Adds VDIHostId to the parent's hash, which already covers Id, Name and Type.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ VDIHostId.GetHashCode();
        }
        public int CompareTo(VDIPoolMemberAllGuestInHost other)
        {
            return base.CompareTo(other);
        }
    }

}
