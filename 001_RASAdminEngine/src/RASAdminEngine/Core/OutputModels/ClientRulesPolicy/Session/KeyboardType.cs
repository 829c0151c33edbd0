/*
 * Where keyboard input applies, as codes 0-2 with LocalComputer as zero.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session {
    public enum KeyboardType : uint {
        LocalComputer = 0,
        RemoteComputer = 1,
        FullScreenMode = 2
    }
}
