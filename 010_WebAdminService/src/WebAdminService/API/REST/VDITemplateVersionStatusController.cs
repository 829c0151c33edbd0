/*
 * Publishes the version-status endpoints of TemplateVersionStatusController at api/VDI/Template,
 * with the same TemplateVersionObjType.VDITemplateVersion binding as the version controller. Its
 * only member is a constructor that forwards the header service.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.Template;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST;

[Route("api/VDI/Template")]
[ApiController]
[BindFromController<TemplateVersionObjType>(TemplateVersionObjType.VDITemplateVersion)]
[RASGroupController("0-Infrastructure/VDI/Template/Version", "Status")]
[ApiExplorerSettings(IgnoreApi = false)]
public class VDITemplateVersionStatusController : TemplateVersionStatusController
{
    public VDITemplateVersionStatusController(IHeaderService headerService) : base(headerService) { }
}
