/*
 * Compression settings 0-3; zero, the enum default, is CompressionDisabled.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Experience {
    public enum CompressionType : uint {
        CompressionDisabled = 0,
        BestSpeed = 1,
        BestSize = 2,
        BasedOnConnectionSpeed = 3,
    }
}
