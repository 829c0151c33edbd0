/*
 * Exposes the FSLogix general-settings endpoints inherited from FSLogixGeneralObjController for
 * AVD host pools under api/AVD/HostPool. No actions are declared here.
 */
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.FSLogixProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.AVD;

[Route("api/AVD/HostPool")]
[ApiController]
[RASGroupController(defaultGroup: "0-Infrastructure/AVD/Host Pool/FSLogix", subGroup: "General Settings")]
[ApiExplorerSettings(IgnoreApi = false)]
[BindFromController<FSLogixServerObjType>(FSLogixServerObjType.HostPoolAVD)]
public class AVDHostPoolFSLogixGeneralController : FSLogixGeneralObjController
{
    public AVDHostPoolFSLogixGeneralController(IHeaderService headerService) : base(headerService)
    {

    }
}
