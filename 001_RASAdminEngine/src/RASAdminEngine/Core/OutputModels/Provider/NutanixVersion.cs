/*
 * Version codes 4-8 matching Nutanix offsets in ProviderSubType; 1-3 unnamed.
 */
namespace RASAdminEngine.Core.OutputModels.Provider {
    public enum NutanixVersion : uint {
        Nutanix = 0, //Default

        v5_15 = 4,
        v5_20 = 5,
        v6_5 = 6,
        v6_10 = 7,
        v7_3 = 8,
    }
}
