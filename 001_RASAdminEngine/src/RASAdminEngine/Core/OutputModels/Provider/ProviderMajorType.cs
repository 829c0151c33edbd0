/*
 * Provider family codes; each equals the high 16 bits of that family's ProviderSubType values,
 * e.g. Nutanix 0x12 for 0x12_0000. None is zero.
 */
namespace RASAdminEngine.Core.OutputModels.Provider
{
    public enum ProviderMajorType: uint
    {
        HyperV = 0x09,
        VMwareESXi = 0x0A,
        VMwarevCenter = 0x0F,
        HyperVFailover = 0x10,
        Nutanix = 0x12,
        NutanixPC = 0x1B,
        ScaleComputing = 0x14,
        Azure = 0x15,
        AVD = 0x16,
        RemotePCStatic = 0x17,
        RemotePCDynamic = 0x18,
        AWSEC2 = 0x19,
        Custom = 0x1A,
        None = 0,
        Dummy = 0x1C,
        VMwareCloud = 0x1D
    }
}
