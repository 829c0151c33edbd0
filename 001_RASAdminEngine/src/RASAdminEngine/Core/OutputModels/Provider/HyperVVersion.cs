/*
 * Version codes 11-25 with 1-10 unnamed, each equal to the offset of its ProviderSubType twin:
 * Win2025DtcAzure 25 is 0x19 in 0x09_0000 + 0x19.
 */
namespace RASAdminEngine.Core.OutputModels.Provider {
    public enum HyperVVersion : uint {
        HyperV = 0, //Default

        Win2012R2Std = 11,
        Win2012R2Dtc = 12,
        Win2012R2Srv = 13,
        Win2016Std = 14,
        Win2016Dtc = 15,
        Win2016Srv = 16,
        Win2019Std = 17,
        Win2019Dtc = 18,
        Win2019Srv = 19,
        Win2022Std = 20,
        Win2022Dtc = 21,
        Win2022DtcAzure = 22,
        Win2025Std = 23,
        Win2025Dtc = 24,
        Win2025DtcAzure = 25,
    }
}
