/*
 * Serves VDI templates by inheriting every action from RDSVDITemplateController, with the
 * BindFromController attribute fixing TemplateObjType.VDITemplate for these routes.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.Template;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// A fixed route is used instead of [controller], so the endpoints live under api/VDI/Template.
    /// </summary>
    [Route("api/VDI/Template")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<TemplateObjType>(TemplateObjType.VDITemplate, "")]
    [RASGroupController("0-Infrastructure/VDI/Template", "0-Basic Operations")]
    public class VDITemplateController : RDSVDITemplateController
    {
        public VDITemplateController(WebAdminService.API.REST.Core.Interfaces.IHeaderService headerService) : base(headerService) { }
    }
}
