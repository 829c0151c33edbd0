/*
 * Exposes the auto-upgrade endpoints inherited from AutoUpgradeObjController for AVD host pools
 * under api/AVD/HostPool, with no actions declared here.
 */
using RASAdminEngine.Processes.HostPoolProc;
using RASAdminEngine.Processes;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.AVD;

[Route("api/AVD/HostPool")]
[ApiController]
[RASGroupController(defaultGroup: "0-Infrastructure/AVD/Host Pool", subGroup: "Auto-upgrade")]
[ApiExplorerSettings(IgnoreApi = false)]
[BindFromController<HostPoolObjType>(HostPoolObjType.AVD)]
public class AVDHostPoolAutoUpgradeController : AutoUpgradeObjController
{
    public AVDHostPoolAutoUpgradeController(IHeaderService headerService) : base(headerService)
    {

    }
}
