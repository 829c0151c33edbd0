/*
 * VM power states, from Unknown (0) to PoweredOff (4).
 */
namespace RASAdminEngine.Core.OutputModels.AVD
{
    public enum PowerState : uint
    {
        Unknown = 0,
        PoweringOn = 1,
        PoweringOff = 2,
        PoweredOn = 3,
        PoweredOff = 4,
    }
}
