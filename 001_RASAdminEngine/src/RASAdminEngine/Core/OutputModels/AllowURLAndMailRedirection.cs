/*
 * URL and mail redirection: disabled, enabled, or enabled with app registration.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum AllowURLAndMailRedirection : uint
    {
        Disabled = 0x00000000,
        Enabled = 0x00000001,
        EnabledWithAppRegistration = 0x00000002,

    };
}
