/*
 * Returns the client IP exclusion lists from a site's two-factor authentication settings, chosen
 * by IP version. The process first turns a zero site ID into the session's current site and loads
 * TwoFactorAuthSetting through GenericProcessHelper. It then picks the IPv4 list, the IPv6 list or
 * both, according to IPType.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using Parameter = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.RASConnectionProc
{
    public class Get2FAExcludeIPListProcModel : BaseInputModel<TwoFactorAuthSetting>
    {
        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; } = 0;

        [Parameter(Mandatory = false)]
        public IPVersion IPType { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool UpdateObject(TwoFactorAuthSetting model)
        {
            return true;
        }

        public override bool Validate()
        {
            return true;
        }
    }

    public class Get2FAExcludeIPListProc : BaseProcess<Get2FAExcludeIPListProcModel>
    {
        GenericProcessHelper GenericProcessHelper;

        public Get2FAExcludeIPListProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            TwoFactorAuthSetting setting =
                (TwoFactorAuthSetting)GenericProcessHelper.GetGenObjSettings(typeof(TwoFactorAuthSetting), InputModel.SiteId, false);
            // Throws ObjectNotFound instead of returning null when the site has no settings.
            if (setting == null)
                throw new RASOperationException("RAS Second Level Authentication settings not found",
                    RASErrorCategory.ObjectNotFound);

            // Version4 and Version6 return the stored lists themselves. Any other IPType value
            // falls to the default branch, which merges both lists.
            switch (InputModel.IPType)
            {
                case IPVersion.Version4:
                    return setting.ExcludeClientIPList;
                case IPVersion.Version6:
                    return setting.ExcludeClientIPv6List;
                default:
                    // Copies each range into a new AllowedIPs, putting IPv4 ranges in AllowedIP4s
                    // and IPv6 ranges in AllowedIP6s; for example, two IPv4 ranges and one IPv6
                    // range give an object with two and one entries.
                    AllowedIPs ips = new AllowedIPs();
                    foreach (var ip4Range in setting.ExcludeClientIPList)
                        ips.AllowedIP4s.Add(ip4Range);
                    foreach (var ip6Range in setting.ExcludeClientIPv6List)
                        ips.AllowedIP6s.Add(ip6Range);
                    return ips;
            }
        }
    }
}
