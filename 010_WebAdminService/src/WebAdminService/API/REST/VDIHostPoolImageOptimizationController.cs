/*
 * Publishes the image-optimization actions inherited from ImageOptimizationObjController for VDI
 * host pools, binding OptimizationServerObjType.VDIServer as the target type.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/VDI/HostPool")]
    [ApiController]
    [RASGroupController("0-Infrastructure/VDI/Host Pool", "Optimization")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<OptimizationServerObjType>(OptimizationServerObjType.VDIServer)]
    public class VDIHostPoolImageOptimizationController : ImageOptimizationObjController
    {
        /// <summary>
        /// Forwards the header service to the base controller, and no actions or fields are added
        /// here.
        /// </summary>
        public VDIHostPoolImageOptimizationController(IHeaderService headerService) : base(headerService) { }
    }
}
