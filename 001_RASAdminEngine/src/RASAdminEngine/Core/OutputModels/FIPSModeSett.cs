/*
 * FIPS mode setting: disabled, allowed or enforced, numbered 0–2.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum FIPSModeSett : uint
    {
        Disabled = 0,
        Allowed = 1,
        Enforced = 2,
    };
}
