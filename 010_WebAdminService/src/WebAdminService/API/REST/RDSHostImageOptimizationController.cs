/*
 * Publishes the image optimization endpoints of ImageOptimizationObjController for hosts under
 * api/RDS/Host, bound to OptimizationServerObjType.RDSHostImageOptimization, and adds nothing
 * else.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    // Site RDSHostImageOptimization controller
    [Route("api/RDS/Host")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/2-Host", "Optimization")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<OptimizationServerObjType>(OptimizationServerObjType.RDSHostImageOptimization)]
    public class RDSHostImageOptimizationController : ImageOptimizationObjController
    {
        /// <summary>
        /// Forwards the header service to the base class.
        /// </summary>
        public RDSHostImageOptimizationController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
