/*
 * Roaming folder rule: Exclude is 0 and Include is 2, while 1 is unused.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum UPDRoamingMode : uint
    {
        Exclude = 0,
        Include = 2,
    }
}
