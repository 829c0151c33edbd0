/*
 * Adds an IPv4 or IPv6 address range to a site's second level authentication client IP exclusion
 * list. The inherited base process and base model handle fetching, saving and the shared fields.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using Parameter = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.RASConnectionProc
{
    public class Add2FAExcludeIPListProcModel : BaseTwoFactorAuthIPListProcModel<TwoFactorAuthSetting>
    {
        public override bool UpdateObject(TwoFactorAuthSetting model)
        {
            // This check comes first, so no text is split or parsed while client IP exclusion is
            // switched off.
            if (!model.ExcludeClientIPs)
                throw new RASOperationException("RAS Second Level Authentication IP address exclusion is disabled.",
                    RASErrorCategory.InvalidOperation);

            // The IP text is split into a start and an optional end. With only one entry, From is
            // set here, but To is left holding whatever value it already had.
            string[] ips = SplitIPs(IP);
            From = ips[0];
            if (ips.Length > 1)
                To = ips[1];

            // IPType selects the range type, and both ends are parsed as that same version. Any
            // other IPType value is rejected as an invalid IP type.
            switch (IPType)
            {
                case IPVersion.Version4:
                    IPv4 fromIP4 = new IPv4(From);
                    IPv4 toIP4 = new IPv4(To);
                    IP4Range range = new IP4Range(fromIP4, toIP4);
                    model.AddIPv4Range(range);
                    break;
                case IPVersion.Version6:
                    IPv6 fromIP6 = new IPv6(From);
                    IPv6 toIP6 = new IPv6(To);
                    IP6Range range6 = new IP6Range(fromIP6, toIP6);
                    model.AddIPv6Range(range6);
                    break;
                default:
                    throw new RASOperationException("Invalid IP type!", RASErrorCategory.InvalidOperation);
            }

            return true;
        }
    }

    public class Add2FAExcludeIPListProc : BaseTwoFactorAuthIPListProc<Add2FAExcludeIPListProcModel, TwoFactorAuthSetting>
    {
        public Add2FAExcludeIPListProc(Context context) : base(context)
        {
        }
    }
}
