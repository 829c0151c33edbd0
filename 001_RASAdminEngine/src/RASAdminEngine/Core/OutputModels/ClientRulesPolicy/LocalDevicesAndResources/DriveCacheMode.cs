/*
 * Drive cache settings 0-2; zero, the enum default, is Disable.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.LocalDevicesAndResources {
    public enum DriveCacheMode : uint {
        Disable = 0,
        Enable = 1,
        Fast = 2,
    }
}
