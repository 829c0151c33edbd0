/*
 * Version status actions come from TemplateVersionStatusController under api/RDS/Template, in the
 * Template/Version documentation group. They are bound to TemplateVersionObjType.RDS, as in the
 * version controller.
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
    /// RD Session Host -> Template -> RDSTemplateVersionStatusController
    /// </summary>
    [Route("api/RDS/Template")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/Template/Version", "Status")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<TemplateVersionObjType>(TemplateVersionObjType.RDS)]
    public class RDSTemplateVersionStatusController
        : TemplateVersionStatusController
    {
        /// <summary>
        /// Hands the header service to the base constructor; no state of its own is set up here.
        /// </summary>
        public RDSTemplateVersionStatusController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
