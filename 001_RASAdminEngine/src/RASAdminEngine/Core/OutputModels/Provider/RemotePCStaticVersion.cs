/*
 * Single version code 1, matching the offset in ProviderSubType.RemotePCStatic.
 */
using RASAdminEngine.Core.OutputModels.Provider;

namespace RASAdminEngine.Core.OutputModels.Provider {
    public enum RemotePCStaticVersion : uint {
        RemotePCStatic = 0x01,
    }
}
