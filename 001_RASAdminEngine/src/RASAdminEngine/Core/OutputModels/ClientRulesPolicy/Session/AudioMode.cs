/*
 * Where session audio plays, as codes 0-2 with BringToThisComputer as zero.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session {
    public enum AudioMode : uint {
        BringToThisComputer = 0,
        DoNotPlay = 1,
        LeaveAtRemoteComputer = 2,
    }
}
