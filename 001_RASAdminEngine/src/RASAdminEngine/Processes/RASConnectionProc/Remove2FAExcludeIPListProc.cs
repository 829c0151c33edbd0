/*
 * Removes an IPv4 or IPv6 address range from the client IP exclusion list by supplying a concrete
 * UpdateObject to the shared IP-list base. The base loads the site's settings and saves them after
 * the edit. The model here splits IP into From and To, builds a range of the type chosen by IPType
 * and passes it to RemoveIPRange.
 */
namespace RASAdminEngine.Processes.RASConnectionProc
{
    using Core;
    using Core.Exceptions;
    using Core.OutputModels;

    public class Remove2FAExcludeIPListProcModel : BaseTwoFactorAuthIPListProcModel<TwoFactorAuthSetting>
    {
        public Remove2FAExcludeIPListProcModel()
        {
            // BeginProcess overwrites this with the settings loaded for the site before
            // UpdateObject runs.
            authSettings = new TwoFactorAuthSetting();
        }

        public override bool UpdateObject(TwoFactorAuthSetting model)
        {
            if (!model.ExcludeClientIPs)
                throw new RASOperationException("RAS Second Level Authentication IP address exclusion is disabled.", RASErrorCategory.InvalidOperation);

            string[] IPRange = SplitIPs(IP);
            From = IPRange[0];
            if (IPRange.Length > 1)
                To = IPRange[1];

            switch (IPType)
            {
                case IPVersion.Version4:
                    IPv4 startIPv4 = new IPv4(), endIPv4 = new IPv4();
                    startIPv4.SetValue(From);
                    endIPv4.SetValue(To);
                    model.RemoveIPRange(new IP4Range(startIPv4, endIPv4));
                    break;
                case IPVersion.Version6:
                    IPv6 startIPv6 = new IPv6(), endIPv6 = new IPv6();
                    startIPv6.SetValue(From);
                    endIPv6.SetValue(To);
                    model.RemoveIPRange(new IP6Range(startIPv6, endIPv6));
                    break;
                default:
                    throw new RASOperationException("Invalid IP type!", RASErrorCategory.InvalidOperation);
            }

            return true;
        }
    }

    public class Remove2FAExcludeIPListProc : BaseTwoFactorAuthIPListProc<Remove2FAExcludeIPListProcModel, TwoFactorAuthSetting>
    {
        public Remove2FAExcludeIPListProc(Context context) : base(context)
        {

        }
    }
}
