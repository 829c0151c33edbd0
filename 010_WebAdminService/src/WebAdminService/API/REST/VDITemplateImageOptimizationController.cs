/*
 * Publishes the image-optimization endpoints of ImageOptimizationObjController at
 * api/VDI/Template, attaching OptimizationServerObjType.VDITemplate through BindFromController.
 * Its only member is a constructor that forwards the header service.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST;

[Route("api/VDI/Template")]
[ApiController]
[BindFromController<OptimizationServerObjType>(OptimizationServerObjType.VDITemplate)]
[RASGroupController("0-Infrastructure/VDI/Template", "Optimization")]
[ApiExplorerSettings(IgnoreApi = false)]
public class VDITemplateImageOptimizationController : ImageOptimizationObjController
{
    public VDITemplateImageOptimizationController(IHeaderService headerService) : base(headerService) { }
}
