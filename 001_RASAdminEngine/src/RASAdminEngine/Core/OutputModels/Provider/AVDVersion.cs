/*
 * Single version code; zero, the default, is the only member.
 */
namespace RASAdminEngine.Core.OutputModels.Provider {
    public enum AVDVersion : uint {
        AVD = 0, //Default
    }
}
