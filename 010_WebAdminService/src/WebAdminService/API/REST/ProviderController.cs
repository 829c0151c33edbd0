using System.Collections.Generic;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Processes.ProviderProc;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [RASGroupController("0-Infrastructure/Providers", "0-Basic Operations")]
    [ApiController]
    public class ProviderController : RASBaseController
    {
        public ProviderController(IHeaderService headerService, IFileManager fileManager) : base(headerService, fileManager)
        {
        }

        /// <summary>
        ///     Gets a list of Provider items that match the given site.
        /// If none are provided all providers will be returned
        /// </summary>
        /// <returns>Multiple Provider objects</returns>
        [HttpGet()]
        [ProducesResponseType(200, Type = typeof(Provider[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetProviderProcModel), typeof(GetProviderProc), nameof(GetProviderProcModel.Name))]
        /// <param name="SiteId">The unique ID of the Site</param>
        /// <param name="Name">The name of the Provider</param>
        public void GetBySite([BindFromQuery("")] uint SiteId, [BindFromQuery("")] string Name)
        {
        }

        /// <summary>
        ///    Gets a Provider item with the given id
        /// </summary>
        /// <returns>Provider object</returns>
        [HttpGet("{id}")]
        [ProducesResponseType(200, Type = typeof(Provider))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetProviderProcModel), typeof(GetProviderProc), nameof(GetProviderProcModel.Id))]
        public void Get(uint id)
        {
        }

        #region ProviderAVD

        /// <summary>
        ///     Creates a new AVD Provider object
        /// </summary>
        /// <returns>New Provider Object</returns>
        [HttpPost("avd")]
        [ProducesResponseType(201, Type = typeof(AVDProvider))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASGroupOperation("AVD")]
        [RASOperation(typeof(NewProviderProc<AVDProvider>), "AVD", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "AVD")]
        public void Create([InputModel] NewAVDProviderProcModel procModel, [BindFromQuery] bool? noInstall, [BindFromQuery] string username, [FromHeader] string password, [BindFromQuery] bool? noRestart, [BindFromQuery] bool? noFireWallRules)
        {
        }

        #endregion

        #region ProviderAWSEC2

        /// <summary>
        ///     Creates a new AWSEC2 Provider object
        /// </summary>
        /// <returns>New Provider Object</returns>
        [HttpPost("awsec2")]
        [ProducesResponseType(201, Type = typeof(AWSEC2Provider))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASGroupOperation("AWSEC2")]
        [RASOperation(typeof(NewProviderProc<AWSEC2Provider>), "AWSEC2", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "AWSEC2")]
        public void Create([InputModel] NewAWSEC2ProviderProcModel procModel, [BindFromQuery] bool? noInstall, [BindFromQuery] string username, [FromHeader] string password, [BindFromQuery] bool? noRestart, [BindFromQuery] bool? noFireWallRules)
        {
        }

        #endregion

        #region ProviderAzure

        /// <summary>
        ///     Creates a new AzureProvider Provider object
        /// </summary>
        /// <returns>New Provider Object</returns>
        [HttpPost("azure")]
        [ProducesResponseType(201, Type = typeof(AzureProvider))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASGroupOperation("Azure")]
        [RASOperation(typeof(NewProviderProc<AzureProvider>), "Azure", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "Azure")]
        public void Create([InputModel] NewAzureProviderProcModel procModel, [BindFromQuery] bool? noInstall, [BindFromQuery] string username, [FromHeader] string password, [BindFromQuery] bool? noRestart, [BindFromQuery] bool? noFireWallRules, string name)
        {
        }

        #endregion

        #region ProviderCustom

        /// <summary>
        ///     Creates a new Custom Provider object
        /// </summary>
        /// <returns>New Provider Object</returns>
        [HttpPost("custom")]
        [ProducesResponseType(201, Type = typeof(CustomProvider))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASGroupOperation("Custom")]
        [RASOperation(typeof(NewProviderProc<CustomProvider>), "CustomProvider", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "CustomProvider")]
        public void Create([InputModel] NewCustomProviderProcModel procModel, [BindFromQuery] bool? noInstall, [BindFromQuery] string username, [FromHeader] string password, [BindFromQuery] bool? noRestart, [BindFromQuery] bool? noFireWallRules)
        {
        }

        #endregion

        #region ProviderHyperV

        /// <summary>
        ///     Creates a new HyperV Provider object
        /// </summary>
        /// <returns>New Provider Object</returns>
        [HttpPost("hyperv")]
        [ProducesResponseType(201, Type = typeof(HyperVProvider))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASGroupOperation("Hyper-V")]
        [RASOperation(typeof(NewProviderProc<HyperVProvider>), "HyperV", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "HyperV")]
        public void CreateHyperv([InputModel] NewHyperVProviderProcModel procModel, [BindFromQuery] bool? noInstall, [BindFromQuery] string username, [FromHeader] string password, [BindFromQuery] bool? noRestart, [BindFromQuery] bool? noFireWallRules)
        {
        }

            #endregion

        #region ProviderHyperFailoverCluster

        /// <summary>
        ///     Creates a new HyperV Provider object
        /// </summary>
        /// <returns>New Provider Object</returns>
        [HttpPost("hypervfailover")]
        [ProducesResponseType(201, Type = typeof(HyperVClusterProvider))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASGroupOperation("Hyper-V Failover Cluster")]
        [RASOperation(typeof(NewProviderProc<HyperVClusterProvider>), "HyperVFailover", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "HyperVFailover")]
        public void Create([InputModel] NewHyperVFailoverProviderProcModel procModel, [BindFromQuery] bool? noInstall, [BindFromQuery] string username, [FromHeader] string password, [BindFromQuery] bool? noRestart, [BindFromQuery] bool? noFireWallRules)
        {
        }

        #endregion

        #region ProviderNutanix

        /// <summary>
        ///     Creates a new Nutanix Provider Object
        /// </summary>
        /// <returns>New Provider Objects</returns>
        [HttpPost("nutanix")]
        [ProducesResponseType(201, Type = typeof(NutanixProvider))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASGroupOperation("Nutanix")]
        [RASOperation(typeof(NewProviderProc<NutanixProvider>), "Nutanix", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "Nutanix")]
        public void Create([InputModel] NewNutanixProviderProcModel procModel, [BindFromQuery] bool? noInstall, [BindFromQuery] string username, [FromHeader] string password, [BindFromQuery] bool? noRestart, [BindFromQuery] bool? noFireWallRules)
        {
        }

        #endregion

        #region ProviderNutanixPrismCentral

        /// <summary>
        ///     Creates a new Nutanix Prism Central Provider object
        /// </summary>
        /// <returns>New Provider Object</returns>
        [HttpPost("nutanixpc")]
        [ProducesResponseType(201, Type = typeof(NutanixPCProvider))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASGroupOperation("Nutanix Prism Central")]
        [RASOperation(typeof(NewProviderProc<NutanixPCProvider>), "NutanixPC", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "NutanixPC")]
        public void Create([InputModel] NewNutanixPCProviderProcModel procModel, [BindFromQuery] bool? noInstall, [BindFromQuery] string username, [FromHeader] string password, [BindFromQuery] bool? noRestart, [BindFromQuery] bool? noFireWallRules)
        {
        }

        #endregion

        #region ProviderRemotePCDynamic

        /// <summary>
        ///     Creates a new RemotePC Dynamic Provider Object
        /// </summary>
        /// <returns>New Provider Objects</returns>
        [HttpPost("remotepcdynamic")]
        [ProducesResponseType(201, Type = typeof(RemotePCDynamicProvider))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASGroupOperation("Remote PC Dynamic")]
        [RASOperation(typeof(NewProviderProc<RemotePCDynamicProvider>), "RemotePCDynamic", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "RemotePCDynamic")]
        public void Create([InputModel] NewRemotePCDynamicProviderProcModel procModel, [BindFromQuery] bool? noInstall, [BindFromQuery] string username, [FromHeader] string password, [BindFromQuery] bool? noRestart, [BindFromQuery] bool? noFireWallRules)
        {
        }

        #endregion

        #region ProviderRemotePCStatic

        /// <summary>
        ///     Creates a new RemotePC Static Provider Object
        /// </summary>
        /// <returns>New Provider Objects</returns>
        [HttpPost("remotepcstatic")]
        [ProducesResponseType(201, Type = typeof(RemotePCStaticProvider))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASGroupOperation("Remote PC Static")]
        [RASOperation(typeof(NewProviderProc<RemotePCStaticProvider>), "RemotePCStatic", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "RemotePCStatic")]
        public void Create([InputModel] NewRemotePCStaticProviderProcModel procModel, [BindFromQuery] bool? noInstall, [BindFromQuery] string username, [FromHeader] string password, [BindFromQuery] bool? noRestart, [BindFromQuery] bool? noFireWallRules)
        {
        }

        #endregion

        #region ProviderScaleComputing

        /// <summary>
        ///     Creates a new ScaleComputing Provider object
        /// </summary>
        /// <returns>New Provider Object</returns>
        [HttpPost("scale")]
        [ProducesResponseType(201, Type = typeof(ScaleComputingProvider))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASGroupOperation("Scale")]
        [RASOperation(typeof(NewProviderProc<ScaleComputingProvider>), "Scale", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "Scale")]
        public void Create([InputModel] NewScaleComputingProviderProcModel procModel, [BindFromQuery] bool? noInstall, [BindFromQuery] string username, [FromHeader] string password, [BindFromQuery] bool? noRestart, [BindFromQuery] bool? noFireWallRules)
        {
        }

        #endregion

        #region ProviderVCenter

        /// <summary>
        ///     Creates a new VMwareVCenter Provider object
        /// </summary>
        /// <returns>New Provider Object</returns>
        [HttpPost("vcenter")]
        [ProducesResponseType(201, Type = typeof(VCenterProvider))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASGroupOperation("VCenter")]
        [RASOperation(typeof(NewProviderProc<VCenterProvider>), "VCenter", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "VCenter")]
        public void Create([InputModel] NewVCenterProviderProcModel procModel, [BindFromQuery] bool? noInstall, [BindFromQuery] string username, [FromHeader] string password, [BindFromQuery] bool? noRestart, [BindFromQuery] bool? noFireWallRules)
        {
        }

        #endregion

        #region ProviderVMwareESXi

        /// <summary>
        ///     Creates a new VMwareESX Provider object
        /// </summary>
        /// <returns>New Provider Object</returns>
        [HttpPost("vmwareesxi")]
        [ProducesResponseType(201, Type = typeof(VMwareESXiProvider))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASGroupOperation("VMware ESX")]
        [RASOperation(typeof(NewProviderProc<VMwareESXiProvider>), "VMwareESX", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "VMwareESXi")]
        public void Create([InputModel] NewVMwareESXiProviderProcModel procModel, [BindFromQuery] bool? noInstall, [BindFromQuery] string username, [FromHeader] string password, [BindFromQuery] bool? noRestart, [BindFromQuery] bool? noFireWallRules)
        {
        }

            #endregion

        #region ProviderOperations

        /// <summary>
        ///     Set a Provider object
        /// </summary>
        /// <param name="procModel">The new set values for the object</param>
        /// <param name="id">The unique ID for the Provider object</param>
        [HttpPut("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetProviderProc), nameof(SetProviderProcModel.Id), ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void Set([InputModel] SetProviderProcModel procModel, uint id)
        {
        }

        /// <summary>
        ///     Removes a Provider from the RAS
        /// </summary>
        /// <param name="noUninstall">Do not remove the VDA Software from the Provider</param>
        /// <param name="username">Optional username to do a VDA remove (ie. domain\username)</param>
        /// <param name="password">Optional password to do a VDA remove (ie. password)</param>
        /// <param name="id">The unique ID of the Provider</param>
        [HttpDelete("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveProviderProcModel), typeof(RemoveProviderProc), nameof(RemoveProviderProcModel.Id))]
        public void Remove([BindFromQuery] bool? noUninstall, [BindFromQuery] string username, [FromHeader] string password, uint id)
        {
        }

        #endregion

        #region ProviderRemotePCStaticOperations

        /// <summary>
        ///     Add a new sessionhost to the provider remote pc pool
        /// </summary>
        /// <param name="procModel">Properties to set when adding a new sessionhost to the provider remote pc pool</param>
        /// <param name="id">The provider remote pc unique ID</param>
        [HttpPost("remotepcstatic/{id}/remotepc")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASGroupOperation("Remote PC Static")]
        [RASOperation(typeof(AddProviderRemotePCStaticProc), nameof(AddProviderRemotePCStaticProcModel.Id))]
        public void AddProviderRemotePCStatic([InputModel] AddProviderRemotePCStaticProcModel procModel, uint id)
        {
        }

        /// <summary>
        ///     Import Remote PCs from a CSV file
        /// </summary>
        /// <param name="CsvFile">The CSV file with the remote PCs to import</param>
        /// <param name="id">The provider remote pc unique ID</param>
        [HttpPost("remotepcstatic/{id}/remotepc/Import")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASGroupOperation("Remote PC Static")]
        [RASOperation(typeof(InvokeImportProviderRemotePCStaticProcModel), typeof(InvokeImportProviderRemotePCStaticProc), nameof(InvokeImportProviderRemotePCStaticProcModel.Id), FileDirectory = "RemotePCStatic")]
        public void ImportRemotePc([BindFromQuery(nameof(InvokeImportProviderRemotePCStaticProcModel.FilePath))] IFormFile CsvFile, uint id)
        {
        }

        /// <summary>
        ///     Get all the sessionhosts in the provider remote pc pool
        /// </summary>
        /// <param name="id">The provider remote pc unique ID</param> 
        [HttpGet("remotepcstatic/{id}/remotepc")]
        [ProducesResponseType(200, Type = typeof(List<RemotePCStatic>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASGroupOperation("Remote PC Static")]
        [RASOperation(typeof(GetProviderRemotePCStaticProcModel), typeof(GetProviderRemotePCStaticProc), nameof(GetProviderRemotePCStaticProcModel.Id))]
        public void GetProviderRemotePCStatic(uint id)
        {
        }

        /// <summary>
        ///     Sets a specific sessionhost in the provider remote pc pool
        /// </summary>
        /// <param name="procModel">Properties to set on the sessionhost</param>
        /// <param name="id">The provider remote pc unique ID</param>
        /// <param name="remotePCStaticId">The sessionhosts computer name or IP address</param>
        [HttpPut("remotepcstatic/{id}/remotepc/{remotePCStaticId}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASGroupOperation("Remote PC Static")]
        [RASOperation(typeof(SetProviderRemotePCStaticProc), nameof(SetProviderRemotePCStaticProcModel.Id))]
        public void SetProviderRemotePCStatic([InputModel] SetProviderRemotePCStaticProcModel procModel, uint id, string remotePCStaticId)
        {
        }

        /// <summary>
        ///     Remove a sessionhost from the provider remote pc pool
        /// </summary>
        /// <param name="id">The provider remote pc unique ID</param> 
        /// <param name="remotePCStaticId">The sessionhosts computer name or IP address</param>
        [HttpDelete("remotepcstatic/{id}/remotepc/{remotePCStaticId}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASGroupOperation("Remote PC Static")]
        [RASOperation(typeof(RemoveProviderRemotePCStaticProcModel), typeof(RemoveProviderRemotePCStaticProc), nameof(RemoveProviderRemotePCStaticProcModel.Id))]
        public void RemoveProviderRemotePCStatic(uint id, string remotePCStaticId)
        {
        }
        #endregion

        #region ProviderAdminCredentialsOperations

        /// <summary>
        ///     Add a new provider admin credential
        /// </summary>
        /// <param name="id">Provider Id</param>
        [HttpPost("{id}/AdminCredentials")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddProviderAdminCredentialsProc), nameof(AddProviderAdminCredentialsProcModel.Id), ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("AdminCredentials")]
        public void AddProviderAdminCredentials([InputModel] AddProviderAdminCredentialsProcModel procModel, uint id)
        {
        }

        /// <summary>
        ///    Gets admin credentials
        /// </summary>
        /// <param name="id">Provider Id</param>
        /// <returns>AdminCredential[]</returns>
        [HttpGet("{id}/AdminCredentials")]
        [ProducesResponseType(200, Type = typeof(AdminCredential[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetProviderAdminCredentialsProcModel), typeof(GetProviderAdminCredentialsProc), nameof(GetProviderAdminCredentialsProcModel.Id), ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("AdminCredentials")]
        public void GetProviderAdminCredentials(uint id)
        {
        }

        /// <summary>
        ///     Sets a provider admin credential
        /// </summary>
        /// <param name="id">The unique ID of the provider</param>
        /// <param name="username">The assigned username of the provider credentials</param>
        /// <param name="procModel">The Properties on the AdminCredential object</param>
        [HttpPut("{id}/AdminCredentials/{username}")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(SetProviderAdminCredentialsProc), nameof(SetProviderAdminCredentialsProcModel.Id), ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("AdminCredentials")]
        public void UpdateProviderAdminCredentials([InputModel] SetProviderAdminCredentialsProcModel procModel, uint id, string username)
        {
        }

        /// <summary>
        ///      Removes a provider admin credential
        /// </summary>
        /// <param name="id">The unique ID of the provider</param>
        /// <param name="username">The assigned username of the provider credentials</param>
        [HttpDelete("{id}/AdminCredentials/{username}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveProviderAdminCredentialsProc), nameof(RemoveProviderAdminCredentialsProcModel.Id), ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("AdminCredentials")]
        public void RemoveProviderAdminCredentials([InputModel] RemoveProviderAdminCredentialsProcModel procModel, uint id, string username)
        {
        }
        #endregion

        #region ProviderCustomVariableOperations

        /// <summary>
        ///     Add a new customization variable
        /// </summary>
        /// <param name="id">The id of the Provider</param>
        [HttpPost("{id}/custom/variable")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASGroupOperation("Custom")]
        [RASOperation(typeof(AddProviderCustomVariableProc), nameof(AddProviderCustomVariableProcModel.Id))]
        public void AddProviderCustomVariable([InputModel] AddProviderCustomVariableProcModel procModel, uint id)
        {
        }


        /// <summary>
        ///   Gets customization variables
        /// </summary>
        /// <param name="id">The id of the Provider</param>
        [HttpGet("{id}/custom/variable")]
        [ProducesResponseType(200, Type = typeof(List<CustomizationVariable>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASGroupOperation("Custom")]
        [RASOperation(typeof(GetProviderCustomVariableProcModel), typeof(GetProviderCustomVariableProc), nameof(GetProviderCustomVariableProcModel.Id))]
        public void GetProviderCustomVariable(uint id)
        {
        }

        /// <summary>
        ///     Sets a customization variable
        /// </summary>
        /// <param name="id">The id of the Provider</param>
        /// <param name="variableName">The customization variable name</param>
        /// <param name="procModel">The Properties on the CustonizationVariable object</param>
        [HttpPut("{id}/custom/variable/{variableName}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASGroupOperation("Custom")]
        [RASOperation(typeof(SetProviderCustomVariableProc), nameof(SetProviderCustomVariableProcModel.Id))]
        public void SetProviderCustomVariable([InputModel] SetProviderCustomVariableProcModel procModel, uint id, string variableName)
        {
        }

        /// <summary>
        ///     Removes a customization variable
        /// </summary>
        /// <param name="id">The id of the Provider</param>
        /// <param name="variableName">The customization variable name</param>
        [HttpDelete("{id}/custom/variable/{variableName}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASGroupOperation("Custom")]
        [RASOperation(typeof(RemoveProviderCustomVariableProcModel), typeof(RemoveProviderCustomVariableProc), nameof(RemoveProviderCustomVariableProcModel.Id))]
        public void RemoveProviderCustomVariable(uint id, string variableName)
        {
        }

        #endregion
    }
}
