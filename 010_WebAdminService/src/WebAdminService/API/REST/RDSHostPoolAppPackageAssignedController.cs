/*
 * Declares no actions of its own. Every action comes from AppPackageAssignedObjController, served
 * under the api/RDS/HostPool route in the Host Pool documentation group, with
 * AppPackageAssignedObjType.HostPool bound through BindFromController.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// 3-Infrastructure->4-RD Session Host->3-Host Pool->RDSHostPoolAppPackageAssignedController
    /// </summary>
    [Route("api/RDS/HostPool")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/3-Host Pool", "AppPackageAssigned")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<AppPackageAssignedObjType>(AppPackageAssignedObjType.HostPool, "")]
    public class RDSHostPoolAppPackageAssignedController
        : AppPackageAssignedObjController
    {
        /// <summary>
        /// Hands the injected header service unchanged to the base constructor. The class keeps no
        /// state of its own, so all behaviour is inherited.
        /// </summary>
        public RDSHostPoolAppPackageAssignedController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
