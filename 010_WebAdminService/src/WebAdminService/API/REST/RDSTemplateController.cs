/*
 * Exposes the RDS flavour of the shared template actions. RDSVDITemplateController supplies them
 * under api/RDS/Template, and TemplateObjType.RDS is bound through BindFromController, a binding
 * the license and status controllers repeat.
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
    /// RD Session Host -> Template -> RDSTemplateController
    /// </summary>
    [Route("api/RDS/Template")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/Template", "0-Basic Operations")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<TemplateObjType>(TemplateObjType.RDS)]
    public class RDSTemplateController : RDSVDITemplateController
    {
        /// <summary>
        /// Forwards the injected header service to the base constructor and adds nothing else.
        /// </summary>
        public RDSTemplateController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
