/*
 * Single version code 1, matching the offset in ProviderSubType.RemotePCDynamic.
 */
namespace RASAdminEngine.Core.OutputModels.Provider {
    public enum RemotePCDynamicVersion : uint {
        RemotePCDynamic = 0x01,
    }
}
