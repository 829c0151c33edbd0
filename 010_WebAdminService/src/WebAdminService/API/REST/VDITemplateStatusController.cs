/*
 * Publishes the status endpoints of TemplateStatusController at api/VDI/Template, sharing
 * TemplateObjType.VDITemplate with the license controller. It declares only a constructor that
 * forwards the header service.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.Template;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST;

[Route("api/VDI/Template")]
[ApiController]
[BindFromController<TemplateObjType>(TemplateObjType.VDITemplate)]
[RASGroupController("0-Infrastructure/VDI/Template", "Status")]
[ApiExplorerSettings(IgnoreApi = false)]
public class VDITemplateStatusController : TemplateStatusController
{
    public VDITemplateStatusController(IHeaderService headerService) : base(headerService) { }
}
