/*
 * Exposes the host pool command endpoints inherited from HostPoolController under
 * api/AVD/HostPool. The class declares no actions itself.
 */
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.HostPoolProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.AVD;

[Route("api/AVD/HostPool")]
[ApiController]
[RASGroupController(defaultGroup: "0-Infrastructure/AVD/Host Pool", subGroup: "Commands")]
[ApiExplorerSettings(IgnoreApi = false)]
[BindFromController<HostPoolObjType>(HostPoolObjType.AVD)]
public class AVDHostPoolCommandsController : HostPoolController
{
    public AVDHostPoolCommandsController(IHeaderService headerService) : base(headerService)
    {

    }
}
