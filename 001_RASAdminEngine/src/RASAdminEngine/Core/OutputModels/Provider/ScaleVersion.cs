/*
 * Version codes 7-8 matching Scale offsets in ProviderSubType; zero is default.
 */
namespace RASAdminEngine.Core.OutputModels.Provider {
    public enum ScaleVersion : uint {
        Scale = 0, //default

        v9_4 = 7,
        v9_6 = 8,
    }
}
