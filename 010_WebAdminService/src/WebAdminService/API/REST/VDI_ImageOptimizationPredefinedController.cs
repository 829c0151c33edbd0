/*
 * Exposes image optimization predefined options for VDI under api/VDI. It has no actions of its
 * own: every endpoint comes from ImageOptimizationPredefinedController, and the BindFromController
 * attribute supplies PredefinedServerObjType.VM for this controller.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories;
using WebAdminService.API.REST.Core.Attributes;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Controller that regroups the REST commands to manage image optimization predefined options
    /// </summary>
    [Route("api/VDI")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<PredefinedServerObjType>(PredefinedServerObjType.VM, "")]
    [RASGroupController("0-Infrastructure/VDI", "Optimization")]
    public class VDIImageOptimizationPredefinedController : ImageOptimizationPredefinedController
    {
        /// <summary>
        /// Only forwards the header service to the base class and adds no state of its own.
        /// </summary>
        public VDIImageOptimizationPredefinedController(WebAdminService.API.REST.Core.Interfaces.IHeaderService headerService) : base(headerService) { }
    }
}
