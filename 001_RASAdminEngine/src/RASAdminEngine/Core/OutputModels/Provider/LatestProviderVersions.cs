/*
 * Internal map from each provider to the number of its newest version member; several values
 * coincide, so equal numbers print as one name.
 */
namespace RASAdminEngine.Core.OutputModels.Provider
{
    internal enum LatestProviderVersions: uint
    {
        /// <summary>
        /// Resolves to 25, the highest HyperVVersion code.
        /// </summary>
        HyperV_LatestVersion = (uint)HyperVVersion.Win2025DtcAzure,
        HyperVFailover_LatestVersion = (uint)HyperVFailoverClusterVersion.Win2025,
        VmwareESXi_LatestVersion = (uint)VmwareESXiVersion.v8_0,
        VmwareVCenter_LatestVersion = (uint)VmwareVCenterVersion.v8_0,
        Nutanix_LatestVersion = (uint)NutanixVersion.v7_3,
        NutanixPC_LatestVersion = (uint)NutanixPCVersion.v7_5,
        RemotePCStatic_LatestVersion = (uint)RemotePCStaticVersion.RemotePCStatic,
        RemotePCDynamic_LatestVersion = (uint)RemotePCDynamicVersion.RemotePCDynamic,
        /// <summary>
        /// Resolves to 8, the same number as HyperVFailover and Nutanix.
        /// </summary>
        Scale_LatestVersion = (uint)ScaleVersion.v9_6,
        /// <summary>
        /// Azure, AVD, AWSEC2 and CustomProvider all resolve to 0.
        /// </summary>
        Azure_LatestVersion = (uint)AzureVersion.Azure,
        AVD_LatestVersion = (uint)AVDVersion.AVD,
        AWSEC2_LatestVersion = (uint)AWSEC2Version.AWSEC2,
        CustomProvider_LatestVersion = (uint)CustomProviderVersion.CustomProvider,
    }
}
