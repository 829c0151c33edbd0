/*
 * Target device platform for an invitation. Value 1 is unused, so Linux starts at 2.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum InviteTargetDev : uint
    {
        Windows = 0,
        Linux = 2,
        Mac = 3,
        iOS = 4,
        Android = 5,
        ChromeApp = 6,
        WebClient = 7
    }
}
