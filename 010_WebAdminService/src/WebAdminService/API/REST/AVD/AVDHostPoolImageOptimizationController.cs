/*
 * Exposes the image optimization endpoints inherited from ImageOptimizationObjController for AVD
 * host pools under api/AVD/HostPool. No actions are declared here.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Processes;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.AVD;

[Route("api/AVD/HostPool")]
[ApiController]
[RASGroupController(defaultGroup: "0-Infrastructure/AVD/Host Pool", subGroup: "Optimization")]
[ApiExplorerSettings(IgnoreApi = false)]
[BindFromController<OptimizationServerObjType>(OptimizationServerObjType.HostPoolAVD)]
public class AVDHostPoolImageOptimizationController : ImageOptimizationObjController
{
    public AVDHostPoolImageOptimizationController(IHeaderService headerService) : base(headerService)
    {

    }
}
