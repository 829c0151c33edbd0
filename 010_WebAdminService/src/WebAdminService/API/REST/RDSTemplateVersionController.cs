/*
 * Version actions are inherited from TemplateVersionController, and the route stays
 * api/RDS/Template. BindFromController binds TemplateVersionObjType.RDS, a separate enum from the
 * TemplateObjType used by the non-version template controllers.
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
    /// RD Session Host -> Template -> RDSTemplateVersionController
    /// </summary>
    [Route("api/RDS/Template")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/Template/Version", "0-Basic Operations")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<TemplateVersionObjType>(TemplateVersionObjType.RDS)]
    public class RDSTemplateVersionController
        : TemplateVersionController
    {
        /// <summary>
        /// Forwards the injected header service to the base constructor and does nothing else.
        /// </summary>
        public RDSTemplateVersionController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
