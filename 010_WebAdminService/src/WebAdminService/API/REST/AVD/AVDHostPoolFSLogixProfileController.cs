/*
 * Exposes the FSLogix Profile Container endpoints inherited from FSLogixProfileObjController for
 * AVD host pools under api/AVD/HostPool, with no actions of its own.
 */
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.FSLogixProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.AVD;

[Route("api/AVD/HostPool")]
[ApiController]
[RASGroupController(defaultGroup: "0-Infrastructure/AVD/Host Pool/FSLogix", subGroup: "Profile Container")]
[ApiExplorerSettings(IgnoreApi = false)]
[BindFromController<FSLogixServerObjType>(FSLogixServerObjType.HostPoolAVD)]
public class AVDHostPoolFSLogixProfileController : FSLogixProfileObjController
{
    public AVDHostPoolFSLogixProfileController(IHeaderService headerService) : base(headerService)
    {

    }
}
