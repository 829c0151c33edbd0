/*
 * Authentication method set in an invitation, numbered 0–4.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum InviteAuthType : uint
    {
        Credentials,
        SSO,
        SmartCard,
        Web,
        WebCredentials
    }
}
