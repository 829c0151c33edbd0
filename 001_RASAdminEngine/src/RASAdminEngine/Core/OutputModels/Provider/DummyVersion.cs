/*
 * Single version code 1, so the zero default has no name.
 */
namespace RASAdminEngine.Core.OutputModels.Provider {
    public enum DummyVersion : uint {
        Dummy = 0x01,
    }
}
