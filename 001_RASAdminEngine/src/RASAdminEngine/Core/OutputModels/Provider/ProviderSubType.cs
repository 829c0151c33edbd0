/*
 * Combined provider and version codes: each value is the family code from ProviderMajorType times
 * 0x1_0000 plus a version offset. So value >> 16 gives the family and value & 0xFFFF the version,
 * e.g. HyperVWin2025DtcAzure = 0x09_0000 + 0x19 = 589849 gives family 9 and offset 25, which is
 * HyperVVersion.Win2025DtcAzure. Members at offset zero stand for a family with no version chosen.
 */
namespace RASAdminEngine.Core.OutputModels.Provider {
    public enum ProviderSubType : uint {

        /// <summary>
        /// Offsets 1 to 0x0A have no member here; the listed Hyper-V versions start at 0x0B.
        /// </summary>
        HyperV = 0x09_0000, //default: WS2019 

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

        /// <summary>
        /// Failover cluster offsets 1-8 equal HyperVFailoverClusterVersion values.
        /// </summary>
        HyperVFailoverCluster = 0x10_0000, //default
        HyperVFailoverClusterEnt = 0x10_0000 + 0x01,
        HyperVFailoverClusterDtc = 0x10_0000 + 0x02,
        HyperVFailoverClusterWin2012 = 0x10_0000 + 0x03,
        HyperVFailoverClusterWin2012R2 = 0x10_0000 + 0x04,
        HyperVFailoverClusterWin2016 = 0x10_0000 + 0x05,
        HyperVFailoverClusterWin2019 = 0x10_0000 + 0x06,
        HyperVFailoverClusterWin2022 = 0x10_0000 + 0x07,
        HyperVFailoverClusterWin2025 = 0x10_0000 + 0x08,

        VmwareESXi = 0x0A_0000, //default: VmwareESXi 6_5

        /// <summary>
        /// ESXi offsets 0x0B-0x0E equal VmwareESXiVersion v6_5 to v8_0 (11-14).
        /// </summary>
        VmwareESXi6_5 = 0x0A_0000 + 0x0B,
        VmwareESXi6_7 = 0x0A_0000 + 0x0C,
        VmwareESXi7_0 = 0x0A_0000 + 0x0D,
        VmwareESXi8_0 = 0x0A_0000 + 0x0E,

        VmwareVCenter = 0x0F_0000, //default: VCenter 6_5

        /// <summary>
        /// vCenter offsets 7-10 equal VmwareVCenterVersion v6_5 to v8_0.
        /// </summary>
        VmwareVCenter6_5 = 0x0F_0000 + 0x07,
        VmwareVCenter6_7 = 0x0F_0000 + 0x08,
        VmwareVCenter7_0 = 0x0F_0000 + 0x09,
        VmwareVCenter8_0 = 0x0F_0000 + 0x0A,

        //nutanix
        Nutanix = 0x12_0000, //default: 118 (5_20)
        /// <summary>
        /// Offsets 4-8 equal NutanixVersion values.
        /// </summary>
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
        /// Static and dynamic remote PC both use offset 1 for the known version and 0 for unknown.
        /// </summary>
        RemotePCStatic = 0x17_0000 + 0x01,

        RemotePCDynamicUnknown = 0x18_0000,
        RemotePCDynamic = 0x18_0000 + 0x01,

        // Scale Computing HC3 - sub provider types match the per-version versions of Hypercore(NSOS), e.g. Scale 8.6.5 corresponds to HC3/NSOS of version 8.6.5.
        Scale = 0x14_0000, //default: Scale 9_2

        /// <summary>
        /// Scale offsets run 4-8; only 7 and 8 have ScaleVersion counterparts.
        /// </summary>
        Scale8_9 = 0x14_0000 + 0x04,
        Scale9_1 = 0x14_0000 + 0x05,
        Scale9_2 = 0x14_0000 + 0x06,
        Scale9_4 = 0x14_0000 + 0x07,
        Scale9_6 = 0x14_0000 + 0x08,

        /// <summary>
        /// The cloud families below define only the offset-zero code.
        /// </summary>
        Azure = 0x15_0000,

        AVD = 0x16_0000,

        AWSEC2 = 0x19_0000,

        CustomProvider = 0x1A_0000,

    }
}
