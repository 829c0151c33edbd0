/*
 * License-key actions come entirely from TemplateLicenseController. They are routed under
 * api/RDS/Template and bound to TemplateObjType.RDS, like the other RDS template controllers.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.Template;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// RD Session Host -> Template -> RDSTemplateLicenseController
    /// </summary>
    [Route("api/RDS/Template")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/Template", "License Keys")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<TemplateObjType>(TemplateObjType.RDS)]
    public class RDSTemplateLicenseController
        : TemplateLicenseController
    {
        /// <summary>
        /// Forwards the injected header service to the base constructor; the class adds nothing
        /// more.
        /// </summary>
        public RDSTemplateLicenseController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
