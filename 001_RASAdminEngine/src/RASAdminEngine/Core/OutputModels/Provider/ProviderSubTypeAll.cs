/*
 * Wider list of combined provider and version codes, built like ProviderSubType as family times
 * 0x1_0000 plus version offset, that also names older versions and families ProviderSubType lacks.
 * Several members share a value, and for those Enum.ToString or a cast back can yield any of the
 * names.
 */
namespace RASAdminEngine.Core.OutputModels.Provider
{
    public enum ProviderSubTypeAll: uint
    {
        /// <summary>
        /// Counting the later entries, offsets 1 to 0x19 under family 0x09 are all named; HyperV
        /// itself is 0x09_0004 here.
        /// </summary>
        HyperVWin2008Std = 0x09_0001,
        HyperVWin2008Ent = 0x09_0002,
        HyperVWin2008Dtc = 0x09_0003,
        HyperV = 0x09_0004,
        HyperVWin2012Std = 0x09_0005,
        HyperVWin2012Dtc = 0x09_0006,
        HyperVWin2012Srv = 0x09_0007,
        HyperVWin2008R2Std = 0x09_0008,
        HyperVWin2008R2Ent = 0x09_0009,
        HyperVWin2008R2Dtc = 0x09_000A,

        /// <summary>
        /// Family 0x0B matches ProviderMajorTypeAll.CITRIXXEN; offset zero marks an unknown
        /// version.
        /// </summary>
        CitrixXenUnknown = 0x0B_0000,

        CitrixXen5_0 = 0x0B_0001,
        CitrixXen5_5 = 0x0B_0002,
        CitrixXen5_6 = 0x0B_0003,
        CitrixXen5_6_1 = 0x0B_0004,
        CitrixXen6_0 = 0x0B_0005,
        CitrixXen6_1 = 0x0B_0006,
        CitrixXen6_2 = 0x0B_0007,
        CitrixXen6_5 = 0x0B_0008,

        /// <summary>
        /// These three share 0x0B_0009, so they cannot be told apart once stored.
        /// </summary>
        CitrixXen7_0 = 0x0B_0009,
        CitrixXen7_1 = 0x0B_0009,
        CitrixXen7_2 = 0x0B_0009,

        /// <summary>
        /// Family 0x11 matches ProviderMajorTypeAll.QEMU_KVM.
        /// </summary>
        QemuKvmUnknown = 0x11_0000,
        QemuKvm1_2_14 = 0x11_0001,

        /// <summary>
        /// ScaleUnknown and the later Scale both equal 0x14_0000; offsets 1-6 cover older Scale
        /// versions.
        /// </summary>
        ScaleUnknown = 0x14_0000,
        Scale7_4 = 0x14_0001,
        Scale8_6_5 = 0x14_0002,
        Scale8_8 = 0x14_0003,
        Scale8_9 = 0x14_0004,
        Scale9_1 = 0x14_0005,
        Scale9_2 = 0x14_0006,

        /// <summary>
        /// Family 0x13 matches ProviderMajorTypeAll.REMOTEPC and has only the unknown code.
        /// </summary>
        RemotePCUnknown = 0x13_0000,

        /// <summary>
        /// Equals ProviderSubType.HyperV (0x09_0000), so casting that value here yields
        /// HyperVUnknown rather than this enum's HyperV.
        /// </summary>
        HyperVUnknown = 0x09_0000,

        /// <summary>
        /// The offsets ProviderSubType also defines carry the same values here, for Hyper-V,
        /// failover, ESXi, vCenter and Nutanix.
        /// </summary>
        HyperVWin2012R2Std = 0x09_0000 + 0x0B,
        HyperVWin2012R2Dtc = 0x09_0000 + 0x0C,
        HyperVWin2012R2Srv = 0x09_0000 + 0x0D,
        HyperVWin2016Std = 0x09_0000 + 0x0E,
        HyperVWin2016Dtc = 0x09_0000 + 0x0F,
        HyperVWin2016Srv = 0x09_0000 + 0x10,
        HyperVWin2019Std = 0x09_0000 + 0x11,
        HyperVWin2019Dtc = 0x09_0000 + 0x12,
        HyperVWin2019Srv = 0x09_0000 + 0x13,
        HyperVWin2022Std = 0x09_0000 + 0x14,
        HyperVWin2022Dtc = 0x09_0000 + 0x15,
        HyperVWin2022DtcAzure = 0x09_0000 + 0x16,
        HyperVWin2025Std = 0x09_0000 + 0x17,
        HyperVWin2025Dtc = 0x09_0000 + 0x18,
        HyperVWin2025DtcAzure = 0x09_0000 + 0x19,

        HyperVFailoverCluster = 0x10_0000,
        HyperVFailoverClusterEnt = 0x10_0000 + 0x01,
        HyperVFailoverClusterDtc = 0x10_0000 + 0x02,
        HyperVFailoverClusterWin2012 = 0x10_0000 + 0x03,
        HyperVFailoverClusterWin2012R2 = 0x10_0000 + 0x04,
        HyperVFailoverClusterWin2016 = 0x10_0000 + 0x05,
        HyperVFailoverClusterWin2019 = 0x10_0000 + 0x06,
        HyperVFailoverClusterWin2022 = 0x10_0000 + 0x07,
        HyperVFailoverClusterWin2025 = 0x10_0000 + 0x08,

        VmwareESXi = 0x0A_0000,

        /// <summary>
        /// Offsets 3-0x0A add older ESXi and ESX releases; 1 and 2 are unnamed.
        /// </summary>
        VmwareESXi4_0 = 0x0A_0000 + 0x03,
        VmwareESX4_0 = 0x0A_0000 + 0x04,
        VmwareESXi4_1 = 0x0A_0000 + 0x05,
        VmwareESX4_1 = 0x0A_0000 + 0x06,
        VmwareESXi5_0 = 0x0A_0000 + 0x07,
        VmwareESXi5_1 = 0x0A_0000 + 0x08,
        VmwareESXi5_5 = 0x0A_0000 + 0x09,
        VmwareESXi6_0 = 0x0A_0000 + 0x0A,
        VmwareESXi6_5 = 0x0A_0000 + 0x0B,
        VmwareESXi6_7 = 0x0A_0000 + 0x0C,
        VmwareESXi7_0 = 0x0A_0000 + 0x0D,
        VmwareESXi8_0 = 0x0A_0000 + 0x0E,

        VmwareVCenter = 0x0F_0000,

        /// <summary>
        /// vCenter offsets 1-6 add releases older than v6_5.
        /// </summary>
        VmwareVCenter4_0 = 0x0F_0000 + 0x01,
        VmwareVCenter4_1 = 0x0F_0000 + 0x02,
        VmwareVCenter5_0 = 0x0F_0000 + 0x03,
        VmwareVCenter5_1 = 0x0F_0000 + 0x04,
        VmwareVCenter5_5 = 0x0F_0000 + 0x05,
        VmwareVCenter6_0 = 0x0F_0000 + 0x06,
        VmwareVCenter6_5 = 0x0F_0000 + 0x07,
        VmwareVCenter6_7 = 0x0F_0000 + 0x08,
        VmwareVCenter7_0 = 0x0F_0000 + 0x09,
        VmwareVCenter8_0 = 0x0F_0000 + 0x0A,

        //..._0 or ..._die_0 or any number - doesn't matter
        Nutanix = 0x12_0000,
        /// <summary>
        /// Nutanix offsets 1-3 add releases older than 5_15.
        /// </summary>
        Nutanix5_0 = 0x12_0000 + 0x01,
        Nutanix5_5 = 0x12_0000 + 0x02,
        Nutanix5_10 = 0x12_0000 + 0x03,
        Nutanix5_15 = 0x12_0000 + 0x04,
        Nutanix5_20 = 0x12_0000 + 0x05,
        Nutanix6_5 = 0x12_0000 + 0x06,
        Nutanix6_10 = 0x12_0000 + 0x07,
        Nutanix7_3 = 0x12_0000 + 0x08,

        //nutanix PC
        NutanixPC = 0x1B_0000, //default: 118 (7_5)
        NutanixPC7_3 = 0x1B_0000 + 0x01,
        NutanixPC7_5 = 0x1B_0000 + 0x02,


        //15 remote PC
        RemotePCStaticUnknown = 0x17_0000,
        /// <summary>
        /// Same static and dynamic remote PC codes as ProviderSubType.
        /// </summary>
        RemotePCStatic = 0x17_0000 + 0x01,
        RemotePCDynamicUnknown = 0x18_0000,
        RemotePCDynamic = 0x18_0000 + 0x01,

        Scale = 0x14_0000,
        /// <summary>
        /// Only offset 8 is named for Scale here; offset 7 has no member in this enum.
        /// </summary>
        Scale9_6 = 0x14_0000 + 0x08,

        /// <summary>
        /// The remaining cloud families define only their offset-zero code.
        /// </summary>
        Azure = 0x15_0000,

        AVD = 0x16_0000,

        AWSEC2 = 0x19_0000,

        CustomProvider = 0x1A_0000,
    }
}
