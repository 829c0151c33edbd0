/*
 * NutanixPC version codes 1-2, matching the offsets of ProviderSubType.NutanixPC7_3 and
 * NutanixPC7_5.
 */
using RASAdminEngine.Core.OutputModels.HostPool.ProviderSettings;

namespace RASAdminEngine.Core.OutputModels.Provider {
    public enum NutanixPCVersion : uint {
        NutanixPC = 0u, //Default
        v7_3 = 1u,
        v7_5 = 2u,
    }
}
