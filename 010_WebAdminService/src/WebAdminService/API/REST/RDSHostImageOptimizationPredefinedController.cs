/*
 * Publishes the predefined optimization endpoints of ImageOptimizationPredefinedController under
 * api/RDS/Host, bound to PredefinedServerObjType.RDSHostImageOptimizationPredefined. It shares the
 * Optimization group with the host image optimization controller and adds no actions.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    // Site RDSHostImageOptimizationPredefinedController controller
    [Route("api/RDS/Host")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/2-Host", "Optimization")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<PredefinedServerObjType>(PredefinedServerObjType.RDSHostImageOptimizationPredefined)]
    public class RDSHostImageOptimizationPredefinedController : ImageOptimizationPredefinedController
    {
        /// <summary>
        /// Forwards the header service to the base class.
        /// </summary>
        public RDSHostImageOptimizationPredefinedController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
