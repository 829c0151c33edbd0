/*
 * Collects the second-level authentication configuration. It holds one settings object per
 * provider (Deepnet, SafeNet, five RADIUS variants and TOTP), the chosen Provider, and exclusion
 * filters by client IPv4 and IPv6 range, MAC address, gateway IP and user or group. The
 * constructor creates every sub-object and list, so none of them starts null. Serialize reads
 * ReplicateSettings from the node it is given and everything else from that node's "SecLevAuth"
 * child. It then hands each provider's own child node to that object's Serialize. The Add and
 * Remove methods refuse duplicates and throw RASOperationException on invalid or absent entries.
 * Ordering compares the sub-settings first, then the flags, then list membership.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml;

using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// 2 factor authentication settings.
    /// </summary>
    public class TwoFactorAuthSetting : RASBaseGenericObj, IComparable<TwoFactorAuthSetting>
    {
        // Deepnet
        public DeepnetSettings DeepnetSettings { get; internal set; }
        // Safenet
        public SafeNetSettings SafeNetSettings { get; internal set; }
        // Radius
        public RadiusSettings RadiusSettings { get; internal set; }
        /// <summary>
        /// Four extra RadiusSettings instances. Serialize fills each one from its own node,
        /// "Radius0" through "Radius3".
        /// </summary>
        public RadiusSettings AzureRadiusSettings { get; internal set; }
        public RadiusSettings DuoRadiusSettings { get; internal set; }
        public RadiusSettings FortiRadiusSettings { get; internal set; }
        public RadiusSettings TekRadiusSettings { get; internal set; }
        /// <summary>
        /// TOTP - Google Auth Time based One Time Password
        /// </summary>
        public TOTPSettings GAuthTOTPSettings { get; internal set; }

        /// <summary>
        /// 2 factor authentication provider
        /// </summary>
        public ProviderType Provider { get; internal set; }

        /// <summary>
        /// Exclude client IPs
        /// </summary>
        public bool ExcludeClientIPs { get; internal set; }
        /// <summary>
        /// Exclude ClientMAC
        /// </summary>
        public bool ExcludeClientMAC { get; internal set; }
        /// <summary>
        /// Exclude client gateway IPs
        /// </summary>
        public bool ExcludeClientGWIPs { get; internal set; }
        /// <summary>
        /// Exclude client MAC list
        /// </summary>
        public List<string> ExcludeClientMACList { get; internal set; }
        /// <summary>
        /// Exclude client gateway IP list
        /// </summary>
        public List<string> ExcludeClientGWIPList { get; internal set; }
        /// <summary>
        /// Replicate settings to other sites
        /// </summary>
        public bool ReplicateSettings { get; internal set; }
        /// <summary>
        /// Replication site id
        /// </summary>
        public uint SiteId { get { return m_SiteId; }
            internal set { m_SiteId = value; } }
        /// <summary>
        /// IP v4 exclusion list
        /// </summary>
        public IP4RangeList ExcludeClientIPList { get; internal set; }
        /// <summary>
        /// IP v6 exclusion list
        /// </summary>
        public IP6RangeList ExcludeClientIPv6List { get; internal set; }

        /// <summary>
        /// Exclude user group
        /// </summary>
        public bool ExcludeUserGroup { get; internal set; }
        /// <summary>
        /// Excluded user / group list
        /// </summary>
        public List<UserFilter> ExcludeUserGroupList { get; internal set; }

        /// <summary>
        /// Every sub-object and list is created here. Serialize, the Add and Remove methods,
        /// GetHashCode and CompareToValues all dereference them without null checks.
        /// </summary>
        public TwoFactorAuthSetting()
            : base()
        {
            // Deepnet
            DeepnetSettings = new DeepnetSettings();
            // Safenet
            SafeNetSettings = new SafeNetSettings();
            // Radius
            RadiusSettings = new RadiusSettings();
            AzureRadiusSettings = new RadiusSettings();
            DuoRadiusSettings = new RadiusSettings();
            FortiRadiusSettings = new RadiusSettings();
            TekRadiusSettings = new RadiusSettings();
            GAuthTOTPSettings = new TOTPSettings();

            // Exclusions
            // IPV4
            ExcludeClientIPList = new IP4RangeList();
            // IPV6
            ExcludeClientIPv6List = new IP6RangeList();
            // MAC
            ExcludeClientMACList = new List<string>();
            // GWIP
            ExcludeClientGWIPList = new List<string>();
            // USER/GROUP
            ExcludeUserGroupList = new List<UserFilter>();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Enable 2'nd level authentication also on other sites
            ReplicateSettings = RASSerialize.Property(ReplicateSettings, bLoad, ref parentNode, "Rep2ndLvlAuth");

            // ReplicateSettings, above, is the only value read from parentNode itself.
            // SelectSingleNode returns null when no "SecLevAuth" child exists, and that null is
            // what every call below receives.
            XmlNode childNode = parentNode.SelectSingleNode("SecLevAuth");

            // Exclude Client IPs.
            ExcludeClientIPs = RASSerialize.Property(ExcludeClientIPs, bLoad, ref childNode, "ExcClIPs");
            // Current default global two-factor authentication provider
            Provider = RASSerialize.Property(Provider, bLoad, ref childNode, "Type");
            // Exclude Client MAC.
            ExcludeClientMAC = RASSerialize.Property(ExcludeClientMAC, bLoad, ref childNode, "ExcClMAC");
            // Exclude Client GW IP.
            ExcludeClientGWIPs = RASSerialize.Property(ExcludeClientGWIPs, bLoad, ref childNode, "ExcGWIPs");

            // MAC address exclusion list
            ExcludeClientMACList = RASSerialize.CSVList(ExcludeClientMACList, bLoad, ref childNode, "ExcClMACLst");
            // Gateway IP exclusion list
            ExcludeClientGWIPList = RASSerialize.CSVList(ExcludeClientGWIPList, bLoad, ref childNode, "ExcGWIPsLst");

            // Exclude IPV4 filter 
            RASSerialize.IPRangeList<IP4Range>(ExcludeClientIPList, bLoad, ref childNode, "ExcClIPsLst");

            // Exclude IPV6 filter 
            RASSerialize.IPRangeList<IP6Range>(ExcludeClientIPv6List, bLoad, ref childNode, "ExcClIPsv6Lst");

            // Exclude users & groups.
            ExcludeUserGroup = RASSerialize.Property(ExcludeUserGroup, bLoad, ref childNode, "SecLevExcl");
            // Group list.
            RASSerialize.List(ExcludeUserGroupList, bLoad, ref childNode, "SecLevExclLst/item_0000");

            // Deepnet
            XmlNode subChildNode = childNode.SelectSingleNode("Deepnet");
            // Each provider object gets its own child node, looked up by name in childNode.
            this.DeepnetSettings.Serialize(bLoad, ref subChildNode);
            // Radius
            subChildNode = childNode.SelectSingleNode("Radius");
            this.RadiusSettings.Serialize(bLoad, ref subChildNode);
            // Safenet
            subChildNode = childNode.SelectSingleNode("Safenet");
            this.SafeNetSettings.Serialize(bLoad, ref subChildNode);

            // Radius 2 (Azure)
            subChildNode = childNode.SelectSingleNode("Radius0");
            // "Radius0" to "Radius3" map in order to the Azure, Duo, Forti and Tek instances.
            // Swapping these lines would load one provider's values into another provider's
            // object.
            AzureRadiusSettings.Serialize(bLoad, ref subChildNode);
            // Radius 3 (Duo)
            subChildNode = childNode.SelectSingleNode("Radius1");
            DuoRadiusSettings.Serialize(bLoad, ref subChildNode);
            // Radius 4 (Fortinet)
            subChildNode = childNode.SelectSingleNode("Radius2");
            FortiRadiusSettings.Serialize(bLoad, ref subChildNode);
            // Radius 5 (Technology Nexus)
            subChildNode = childNode.SelectSingleNode("Radius3");
            TekRadiusSettings.Serialize(bLoad, ref subChildNode);
            // TOTP
            subChildNode = childNode.SelectSingleNode("TOTP");
            GAuthTOTPSettings.Serialize(bLoad, ref subChildNode);
        }

        /// <summary>
        /// Table id 23 is shared with the provider settings classes.
        /// </summary>
        internal override uint GetDBTableID() { return 23u; }

        internal override string GetObjectTableDesc() { return "Second level authentication settings"; }

        /// <summary>
        /// These expose the two range lists as IList views. CompareToValues uses them for its last
        /// two list comparisons.
        /// </summary>
        internal IList<IP6Range> GetExclClientIPv6List() { return ExcludeClientIPv6List; }
        internal IList<IP4Range> GetExclClientIPList() { return ExcludeClientIPList; }

        /// <summary>
        /// Unlike the other filter methods, this one is public. The duplicate test runs before
        /// validation, so an invalid MAC that is already listed is reported as a duplicate.
        /// List&lt;string&gt;.Contains is case-sensitive, so the same address in different letter
        /// case passes the duplicate test.
        /// </summary>
        public void AddMACToFilter(string mac)
        {
            if (ExcludeClientMACList.Contains(mac)) throw new RASOperationException("MAC address filter could not be added. MAC address already exists in list.", RASErrorCategory.InvalidArgument);
            if (!MACAddress.Validate(mac)) throw new RASOperationException("MAC address filter could not be added. MAC address not valid.", RASErrorCategory.InvalidArgument);

            ExcludeClientMACList.Add(mac);
        }

        // IPV4 v4 handling - Two-Factor Authentication
        internal void AddIPv4Range(IP4Range range)
        {
            // Validation comes first here, which is the reverse of the order in AddMACToFilter and
            // AddGWIP.
            if (!range.Validate()) throw new RASOperationException("IP address filter could not be added. IP address not valid.", RASErrorCategory.InvalidArgument);
            if (ExcludeClientIPList.Contains(range)) throw new RASOperationException("IP address filter could not be added. IP address already exists in list.", RASErrorCategory.InvalidArgument);

            ExcludeClientIPList.Add(range);
        }

        internal bool ContainsIPRange(RASGenericIPRange iprange)
        {
            // The exact runtime type is tested, so a subclass of IP4Range or IP6Range matches
            // neither branch and the method returns false. A null range throws
            // NullReferenceException from GetType.
            if (iprange.GetType() == typeof(IP4Range))
            {
                return ExcludeClientIPList.Contains(iprange as IP4Range);
            }
            else if (iprange.GetType() == typeof(IP6Range))
            {
                return ExcludeClientIPv6List.Contains(iprange as IP6Range);
            }

            return false;
        }

        internal void RemoveIPRange(RASGenericIPRange ipRange)
        {
            // A range of any other runtime type falls through both branches and is left alone
            // without an exception.
            if (ipRange.GetType() == typeof(IP4Range))
            {
                // Checks with Contains first so that an absent range throws instead of failing
                // silently.
                if (ExcludeClientIPList.Contains(ipRange as IP4Range)) ExcludeClientIPList.Remove(ipRange as IP4Range);
                else throw new RASOperationException("IP range could not be removed. IP does not exist in list.", RASErrorCategory.InvalidArgument);
            }
            else if (ipRange.GetType() == typeof(IP6Range))
            {
                if (ExcludeClientIPv6List.Contains(ipRange as IP6Range)) ExcludeClientIPv6List.Remove(ipRange as IP6Range);
                else throw new RASOperationException("IP range could not be removed. IP does not exist in list.", RASErrorCategory.InvalidArgument);
            }
        }

        internal void RemoveMACFromFilter(string mac)
        {
            // Matches by exact string equality and removes only the first equal entry. An absent
            // MAC throws.
            if (ExcludeClientMACList.Contains(mac)) ExcludeClientMACList.Remove(mac);
            else throw new RASOperationException("MAC address filter could not be removed. MAC address does not exist in list.", RASErrorCategory.InvalidArgument);
        }

        // IPV6 v6 handling - Two-Factor Authentication
        internal void AddIPv6Range(IP6Range range)
        {
            // Check validity
            if (!range.Validate()) throw new RASOperationException("IP address filter could not be added. IP not valid.", RASErrorCategory.InvalidArgument);
            // The duplicate test uses the list's Contains on IP6Range, so it depends on that
            // type's equality.
            if (ExcludeClientIPv6List.Contains(range)) throw new RASOperationException("IP address filter could not be added. IP already exist in list.", RASErrorCategory.InvalidArgument);

            ExcludeClientIPv6List.Add(range);
        }

        // Deepnet handling - Two-factor authentication
        internal void SetDeepnet(DeepnetSettings deepnetSettings)
        {
            // Stores the caller's instance itself, not a copy, so changes the caller makes later
            // show through here.
            DeepnetSettings = deepnetSettings;
        }

        // Safenet handling - Two-factor authentication
        internal void SetSafenet(SafeNetSettings safenetSettings)
        {
            SafeNetSettings = safenetSettings;
        }

        // Radius handling - Two-factor authentication
        internal void SetRadius(RadiusSettings radiusSettings)
        {
            RadiusSettings = radiusSettings;
        }

        /// <summary>
        /// The Azure, Duo, Forti and Tek slots use the same reference assignment as SetRadius.
        /// </summary>
        internal void SetAzureRadius(RadiusSettings radiusSettings)
        {
            AzureRadiusSettings = radiusSettings;
        }
        internal void SetDuoRadius(RadiusSettings radiusSettings)
        {
            DuoRadiusSettings = radiusSettings;
        }
        internal void SetFortiRadius(RadiusSettings radiusSettings)
        {
            FortiRadiusSettings = radiusSettings;
        }
        internal void SetTekRadius(RadiusSettings radiusSettings)
        {
            TekRadiusSettings = radiusSettings;
        }

        // TOTP handling - Two-factor authentication
        internal void SetGAuthTOTP(TOTPSettings totpSettings)
        {
            GAuthTOTPSettings = totpSettings;
        }

        internal void AddGWIP(string ip)
        {
            if (ExcludeClientGWIPList.Contains(ip)) throw new RASOperationException("Gateway IP filter could not be added. IP already exist in list.", RASErrorCategory.InvalidArgument);
            // Only text that IP4Range.IsValidIP accepts is added. The duplicate test before it is
            // an exact, case-sensitive string match.
            if (!IP4Range.IsValidIP(ip)) throw new RASOperationException("Gateway IP filter could not be added. IP not valid.", RASErrorCategory.InvalidArgument);

            ExcludeClientGWIPList.Add(ip);
        }

        internal void RemoveGWIP(string ip)
        {
            // An absent gateway IP throws rather than returning false.
            if (ExcludeClientGWIPList.Contains(ip)) ExcludeClientGWIPList.Remove(ip);
            else throw new RASOperationException("Gateway IP filter could not be removed. IP does not exist in list.", RASErrorCategory.InvalidArgument);
        }

        internal void AddUserGroup(string account, UserType type)
        {
            // A new UserFilter is built from the account and type. Finding an existing entry with
            // Contains therefore relies on UserFilter's Equals.
            UserFilter newUser = new UserFilter() { Account = account, Type = type };

            if (ExcludeUserGroupList.Contains(newUser)) throw new RASOperationException("User filter could not be added. Account already exists in list.", RASErrorCategory.InvalidArgument);

            ExcludeUserGroupList.Add(newUser);
        }

        internal void RemoveUserGroup(string account, UserType type)
        {
            UserFilter oldUser = new UserFilter() { Account = account, Type = type };

            // Uses the same construction as AddUserGroup. Because this throws when the entry is
            // absent, Remove below always runs on an entry that Contains found.
            if (!ExcludeUserGroupList.Contains(oldUser)) throw new RASOperationException("User filter could not be removed. Account does not exist in list.", RASErrorCategory.InvalidArgument);

            ExcludeUserGroupList.Remove(oldUser);
        }

        public override int GetHashCode()
        {
            // XOR of the member hashes. ExcludeClientMACList, ExcludeClientGWIPList and
            // ExcludeUserGroupList are List<T>, whose GetHashCode reflects the instance, not its
            // contents.
            return base.GetHashCode() ^ DeepnetSettings.GetHashCode() ^ SafeNetSettings.GetHashCode() ^ RadiusSettings.GetHashCode()
                ^ AzureRadiusSettings.GetHashCode() ^ DuoRadiusSettings.GetHashCode() ^ FortiRadiusSettings.GetHashCode()
                    ^ TekRadiusSettings.GetHashCode()
                ^ GAuthTOTPSettings.GetHashCode() ^ Provider.GetHashCode() ^ ExcludeClientIPs.GetHashCode() ^ ExcludeClientMAC.GetHashCode()
                ^ ExcludeClientGWIPs.GetHashCode()
                ^ ExcludeClientMACList.GetHashCode() ^ ExcludeClientGWIPList.GetHashCode()
                ^ ReplicateSettings.GetHashCode()
                ^ ExcludeClientIPList.GetHashCode() ^ ExcludeClientIPv6List.GetHashCode() ^ ExcludeUserGroup.GetHashCode() ^ ExcludeUserGroupList.GetHashCode();
        }

        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int result = base.CompareToValues(other);
            if (result != 0) return result;
            if (!(other is TwoFactorAuthSetting)) return CompareTypes(other);

            TwoFactorAuthSetting cast = (TwoFactorAuthSetting)other;

            // The sub-settings are compared first in a fixed order, then Provider, then the
            // boolean flags. The first non-zero result decides.
            result = DeepnetSettings.CompareTo(cast.DeepnetSettings);
            if (result != 0) return result;
            result = SafeNetSettings.CompareTo(cast.SafeNetSettings);
            if (result != 0) return result;
            result = RadiusSettings.CompareTo(cast.RadiusSettings);
            if (result != 0) return result;
            result = AzureRadiusSettings.CompareTo(cast.AzureRadiusSettings);
            if (result != 0) return result;
            result = DuoRadiusSettings.CompareTo(cast.DuoRadiusSettings);
            if (result != 0) return result;
            result = FortiRadiusSettings.CompareTo(cast.FortiRadiusSettings);
            if (result != 0) return result;
            result = TekRadiusSettings.CompareTo(cast.TekRadiusSettings);
            if (result != 0) return result;
            result = GAuthTOTPSettings.CompareTo(cast.GAuthTOTPSettings);
            if (result != 0) return result;
            result = Provider.CompareTo(cast.Provider);
            if (result != 0) return result;

            result = ExcludeClientIPs.CompareTo(cast.ExcludeClientIPs);
            if (result != 0) return result;
            result = ExcludeClientMAC.CompareTo(cast.ExcludeClientMAC);
            if (result != 0) return result;
            result = ExcludeClientGWIPs.CompareTo(cast.ExcludeClientGWIPs);
            if (result != 0) return result;
            result = ReplicateSettings.CompareTo(cast.ReplicateSettings);
            if (result != 0) return result;
            result = ExcludeUserGroup.CompareTo(cast.ExcludeUserGroup);
            if (result != 0) return result;
            // The lists come last and are compared by membership through CompareLists, so the
            // order of items within a list does not matter.
            result = CompareLists(ExcludeUserGroupList, cast.ExcludeUserGroupList);
            if (result != 0) return result;
            result = CompareLists(ExcludeClientMACList, cast.ExcludeClientMACList);
            if (result != 0) return result;
            result = CompareLists(ExcludeClientGWIPList, cast.ExcludeClientGWIPList);
            if (result != 0) return result;
            result = CompareLists(GetExclClientIPList(), cast.GetExclClientIPList());
            if (result != 0) return result;
            result = CompareLists(GetExclClientIPv6List(), cast.GetExclClientIPv6List());

            return result;
        }

        public int CompareTo(TwoFactorAuthSetting other)
        {
            return base.CompareTo(other);
        }

        /// <summary>
        /// Orders two collections by set membership. Mine {a, b} against theirs {a} gives -1,
        /// because only mine has an extra. Mine {a, c} against theirs {a, b, d} has extras on both
        /// sides, so the counts decide: 2 against 3 gives -1. Equal counts fall through to an
        /// ordinal comparison of the sorted, newline-joined ToString texts.
        /// </summary>
        private static int CompareLists<T>(IEnumerable<T> mine, IEnumerable<T> theirs)
        {
            // Except works on distinct values, so duplicates are ignored. For example, {a, a}
            // against {a} shows no extra on either side and returns 0 below.
            bool onlyInMine = mine.Except(theirs).Any();
            bool onlyInTheirs = theirs.Except(mine).Any();
            if (!onlyInMine && !onlyInTheirs) return 0;
            // Exactly one side has an extra, and that side sorts first.
            if (onlyInMine != onlyInTheirs) return onlyInMine ? -1 : 1;
            int result = mine.Count().CompareTo(theirs.Count());
            if (result != 0) return result;
            result = string.CompareOrdinal(
                string.Join("\n", mine.Select(x => Convert.ToString(x)).OrderBy(s => s, StringComparer.Ordinal)),
                string.Join("\n", theirs.Select(x => Convert.ToString(x)).OrderBy(s => s, StringComparer.Ordinal)));
            // Reached when both sides have extras, the counts are equal and the joined texts
            // match, for example two different entries that print the same text. In that case -1
            // is returned rather than 0.
            return result != 0 ? result : -1;
        }
    }
}
