/*
 * Exposes ImageOptimizationObjController's actions under api/RDS/Template in the Optimization
 * group, declaring none here. It binds OptimizationServerObjType.Template rather than a
 * TemplateObjType value.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// RD Session Host -> Template -> RDSTemplateImageOptimizationController
    /// </summary>
    [Route("api/RDS/Template")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/Template", "Optimization")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<OptimizationServerObjType>(OptimizationServerObjType.Template)]
    public class RDSTemplateImageOptimizationController
        : ImageOptimizationObjController
    {
        /// <summary>
        /// Passes the header service to the base constructor and keeps no state of its own.
        /// </summary>
        public RDSTemplateImageOptimizationController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
