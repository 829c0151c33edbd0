/*
 * Exposes the FSLogix Office Container endpoints inherited from FSLogixOfficeObjController for AVD
 * host pools under api/AVD/HostPool, adding no actions.
 */
using RASAdminEngine.Processes.FSLogixProc;
using RASAdminEngine.Processes;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.AVD;

[Route("api/AVD/HostPool")]
[ApiController]
[RASGroupController(defaultGroup: "0-Infrastructure/AVD/Host Pool/FSLogix", subGroup: "Office Container")]
[ApiExplorerSettings(IgnoreApi = false)]
[BindFromController<FSLogixServerObjType>(FSLogixServerObjType.HostPoolAVD)]
public class AVDHostPoolFSLogixOfficeController : FSLogixOfficeObjController
{
    public AVDHostPoolFSLogixOfficeController(IHeaderService headerService) : base(headerService)
    {

    }
}
