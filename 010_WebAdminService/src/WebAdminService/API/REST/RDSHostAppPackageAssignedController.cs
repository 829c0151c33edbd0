/*
 * Adds a retry-staging action to the app-package-assignment endpoints inherited from
 * AppPackageAssignedObjController, served under api/RDS/Host and bound to
 * AppPackageAssignedObjType.RDSHostAppPackageAssigned.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.AppPackageProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    // Site RDSHostAppPackageAssigned controller
    [Route("api/RDS/Host")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/2-Host", "AppPackageAssigned")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<AppPackageAssignedObjType>(AppPackageAssignedObjType.RDSHostAppPackageAssigned)]
    public class RDSHostAppPackageAssignedController : AppPackageAssignedObjController
    {
        /// <summary>
        /// Forwards the header service to the base class.
        /// </summary>
        public RDSHostAppPackageAssignedController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// POST api/RDS/Host/AppPackageAssigned/RetryStaging has an empty body. RASOperation ties
        /// it to InvokeAppPackageAssignedProc under the name RetryStaging, and the method-level
        /// BindFromController carries the same name. The model comes from the request and siteId
        /// from the query.
        /// </summary>
        [HttpPost("AppPackageAssigned/RetryStaging")]
        [ProducesResponseType(204),
        ProducesResponseType(401)]
        [RASOperation(typeof(InvokeAppPackageAssignedProc), "RetryStaging")]
        [BindFromController(true, "RetryStaging")]
        public void RetryStaging([InputModel] InvokeAppPackageAssignedProcModel procModel, [BindFromQuery] uint siteId)
        {
        }
    }
}
