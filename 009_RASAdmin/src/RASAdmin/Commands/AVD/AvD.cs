using System.Management.Automation;
using RASAdmin.Attributes;
using RASAdmin.Helpers;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes.AVDProc.AVDGalleryImageProc;
using RASAdminEngine.Processes.AVDProc.AVDLocationProc;
using RASAdminEngine.Processes.AVDProc.AVDMarketplaceProc;
using RASAdminEngine.Processes.AVDProc.AVDOfferProc;
using RASAdminEngine.Processes.AVDProc.AVDPublisherProc;
using RASAdminEngine.Processes.AVDProc.AVDSKUProc;
using RASAdminEngine.Processes.AVDProc.AVDVersionProc;
using RASAdminEngine.Processes.AVDProc.AVDVirtualNetworkProc;
using RASAdminEngine.Processes.AVDProc.AVDVMSizeProc;

namespace RASAdmin.Commands.AVD
{
    /// <summary>
    /// Get list of all available Azure locations
    /// </summary>
    [Cmdlet("Get", "RASAVDLocation",
        DefaultParameterSetName = "__AllParameterSets",
        HelpUri = "https://docs.example/ras/v21/powershell-guide/RASAdmin/index.html#Get-RASAVDLocation")]
    [OutputType(typeof(AVDLocation[]))]
    public class GetAVDLocationCommand : RASCmdlet<GetAVDLocationProcModel, GetAVDLocationProc>
    {
    }

    /// <summary>
    /// Get list of all available virtual networks and associated resource groups within the specified subscription and region
    /// </summary>
    [Cmdlet("Get", "RASAVDVirtualNetwork",
        DefaultParameterSetName = "__AllParameterSets",
        HelpUri = "https://docs.example/ras/v21/powershell-guide/RASAdmin/index.html#Get-RASAVDVirtualNetwork")]
    [OutputType(typeof(AVDVirtualNetwork[]))]
    public class GetAVDVirtualNetworkCommand : RASCmdlet<GetAVDVirtualNetworkProcModel, GetAVDVirtualNetworkProc>
    {
    }

    /// <summary>
    /// Get list of all available VM sizes
    /// </summary>
    [Cmdlet("Get", "RASAVDVMSize",
        DefaultParameterSetName = "AVDProvider",
        HelpUri = "https://docs.example/ras/v21/powershell-guide/RASAdmin/index.html#Get-RASAVDVMSize")]
    [OutputType(typeof(AVDVMSize[]))]
    public class GetAVDVMSizeCommand : RASCmdlet<GetAVDVMSizeProcModel, GetAVDVMSizeProc>
    {
    }

    /// <summary>
    /// Get list of all supported gallery images
    /// </summary>
    [Cmdlet("Get", "RASAVDGalleryImage",
        HelpUri = "https://docs.example/ras/v21/powershell-guide/RASAdmin/index.html#Get-RASAVDGalleryImage")]
    [OutputType(typeof(AVDGalleryImage[]))]
    public class GetAVDGalleryImageCommand : RASCmdlet<GetAVDGalleryImageProcModel, GetAVDGalleryImageProc>
    {
    }

    /// <summary>
    /// Get List of publishers available in workspaces subscription
    /// </summary>
    [Cmdlet("Get", "RASAVDPublisher",
        HelpUri = "https://docs.example/ras/v21/powershell-guide/RASAdmin/index.html#Get-RASAVDPublisher")]
    [OutputType(typeof(AVDPublisher[]))]
    public class GetAVDPublisherCommand : RASCmdlet<GetAVDPublisherProcModel, GetAVDPublisherProc>
    {
    }

    /// <summary>
    /// Get list of image offers published by the publisher
    /// </summary>
    [Cmdlet("Get", "RASAVDOffer",
        HelpUri = "https://docs.example/ras/v21/powershell-guide/RASAdmin/index.html#Get-RASAVDOffer")]
    [OutputType(typeof(AVDOffer[]))]
    public class GetAVDOfferCommand : RASCmdlet<GetAVDOfferProcModel, GetAVDOfferProc>
    {
    }

    /// <summary>
    /// Get list skus for the image offer
    /// </summary>
    [Cmdlet("Get", "RASAVDSKU",
        HelpUri = "https://docs.example/ras/v21/powershell-guide/RASAdmin/index.html#Get-RASAVDSKU")]
    [OutputType(typeof(AVDSKU[]))]
    public class GetAVDSKUCommand : RASCmdlet<GetAVDSKUProcModel, GetAVDSKUProc>
    {
    }

    /// <summary>
    /// Get the latest marketplace version or a specific version for the Azure Consumption model SKU
    /// </summary>
    [Cmdlet("Get", "RASAVDVersion",
        HelpUri = "https://docs.example/ras/v21/powershell-guide/RASAdmin/index.html#Get-RASAVDVersion")]
    [OutputType(typeof(AVDMarketplaceVersion[]), typeof(AVDMarketplaceVersion))]
    public class GetAVDVersionCommand : RASCmdlet<GetAVDVersionProcModel, GetAVDVersionProc>
    {
    }

    /// <summary>
    /// Set Image settings for Azure Marketplace deployment
    /// </summary>
    [Cmdlet("Set", "RASAzureMarketplaceDeploymentSettings",
        HelpUri = "https://docs.example/ras/v21/powershell-guide/RASAdmin/index.html#Set-RASAzureMarketplaceDeploymentSettings")]
    public class SetAzureMarketplaceDeploymentSettingsCommand : RASCmdlet<SetAzureMarketplaceDeploymentSettingsProcModel, SetAzureMarketplaceDeploymentSettingsProc>
    {
    }
}
