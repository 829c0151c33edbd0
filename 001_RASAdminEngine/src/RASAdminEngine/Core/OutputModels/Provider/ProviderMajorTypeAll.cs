/*
 * Internal superset of family codes that adds CITRIXXEN 0x0B, QEMU_KVM 0x11 and REMOTEPC 0x13 and
 * puts DUMMY at 0x0E; every other member matches its ProviderMajorType number.
 */
namespace RASAdminEngine.Core.OutputModels.Provider
{
    enum ProviderMajorTypeAll: uint
    {
        CITRIXXEN = 0x0B,
        QEMU_KVM = 0x11,
        REMOTEPC = 0x13,
        DUMMY = 0x0E,
        HYPERV = 0x09,
        VMWAREESXI = 0x0A,
        VCENTER = 0x0F,
        HYPERVFAILOVER = 0x10,
        NUTANIX = 0x12,
        SCALE = 0x14,
        AZURE = 0x15,
        AVD = 0x16,
        REMOTEPCSTATIC = 0x17,
        REMOTEPCDYNAMIC = 0x18,
        AWSEC2 = 0x19,
        CUSTOMPROVIDER = 0x1A,
        NUTANIXPC = 0x1B
    }
}
