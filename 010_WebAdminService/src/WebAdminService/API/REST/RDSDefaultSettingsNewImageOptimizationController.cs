/*
 * Publishes the image optimization endpoints of ImageOptimizationDefController under
 * api/RDSDefaultSettings for ServerDefObjType.RDSDefaultSettings; the class name drops the word
 * New that its file name has.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.SubListObjProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    // Site RDSDefaultSettingsImageOptimization controller
    [Route("api/RDSDefaultSettings")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/1-Default settings", "Optimization")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<ServerDefObjType>(ServerDefObjType.RDSDefaultSettings)]
    public class RDSDefaultSettingsImageOptimizationController : ImageOptimizationDefController
    {
        /// <summary>
        /// Forwards the header service to the base class and adds no state.
        /// </summary>
        public RDSDefaultSettingsImageOptimizationController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
