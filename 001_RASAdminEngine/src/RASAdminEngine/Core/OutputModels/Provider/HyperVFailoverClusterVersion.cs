/*
 * Failover cluster version codes 0-8; each equals the low part of its ProviderSubType entry, e.g.
 * Win2025 8 in 0x10_0000 + 0x08.
 */
using RASAdminEngine.Core.OutputModels.Provider;

namespace RASAdminEngine.Core.OutputModels.Provider {
    public enum HyperVFailoverClusterVersion : uint {
        HyperVFailoverCluster = 0, //Default
        Ent = 1,
        Dtc = 2,
        Win2012 = 3,
        Win2012R2 = 4,
        Win2016 = 5,
        Win2019 = 6,
        Win2022 = 7,
        Win2025 = 8,
    }
}
