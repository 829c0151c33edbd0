/*
 * Exposes the FSLogix Profile Container endpoints inherited from FSLogixProfileDefObjController
 * for the AVD multi-session default settings under /api/AVD/DefaultSettings/MultiSession, with no
 * actions of its own.
 */
using RASAdminEngine.Processes.FSLogixProc;
using RASAdminEngine.Processes.SubListObjProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.AVD;

[Route("/api/AVD/DefaultSettings/MultiSession")]
[ApiController]
[RASGroupController(defaultGroup: "0-Infrastructure/AVD/1-Default settings/Multi Session/FSLogix", subGroup: "Profile Container")]
[ApiExplorerSettings(IgnoreApi = false)]
[BindFromController<ServerDefObjType>(ServerDefObjType.AVD_MultiSession)]
public class AVDMultiSessionDefaultSettingsFSLogixProfileController : FSLogixProfileDefObjController
{
    public AVDMultiSessionDefaultSettingsFSLogixProfileController(IHeaderService headerService) : base(headerService)
    {

    }
}
