/*
 * vCenter version codes 7-10, equal to ProviderSubType offsets, e.g. v8_0 10 in 0x0F_0000 + 0x0A.
 */
using RASAdminEngine.Core.OutputModels.Provider;

namespace RASAdminEngine.Core.OutputModels.Provider
{
    public enum VmwareVCenterVersion : uint {
        VmwareVCenter = 0, //default (VCenter 6_5)
        v6_5 = 7,
        v6_7 = 8,
        v7_0 = 9,
        v8_0 = 10,
    }
}
