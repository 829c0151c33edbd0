/*
 * Audio quality codes 0-2; zero, the enum default, is AdjustDynamically.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session {
    public enum AudioQuality : uint {
        AdjustDynamically = 0,
        UseMediumQuality = 1,
        UseUncompressedQuality = 2,
    }
}
