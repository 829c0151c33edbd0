/*
 * Default power state codes 0-2; zero, the default, is PoweredOn.
 */
namespace RASAdminEngine.Core.OutputModels.HostPool {
    public enum DefaultPowerState : uint {
        PoweredOn = 0,
        PoweredOff = 1,
        Suspended =2 
    }
}
