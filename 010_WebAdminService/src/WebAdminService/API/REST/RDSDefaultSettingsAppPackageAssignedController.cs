/*
 * Exposes the app-package-assignment endpoints inherited from AppPackageAssignedDefController
 * under api/RDSDefaultSettings, tied to ServerDefObjType.RDSDefaultSettings through
 * BindFromController, and adds no actions or state.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SubListObjProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    // Site RDSDefaultSettingsAppPackageAssigned controller
    [Route("api/RDSDefaultSettings")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/1-Default settings", "AppPackageAssigned")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<ServerDefObjType>(ServerDefObjType.RDSDefaultSettings)]
    public class RDSDefaultSettingsAppPackageAssignedController : AppPackageAssignedDefController
    {
        /// <summary>
        /// Only forwards the injected header service to the base class and does no other setup.
        /// </summary>
        public RDSDefaultSettingsAppPackageAssignedController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
