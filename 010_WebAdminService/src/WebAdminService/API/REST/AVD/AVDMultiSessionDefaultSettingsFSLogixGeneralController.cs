/*
 * Exposes the FSLogix general-settings endpoints inherited from FSLogixGeneralDefObjController for
 * the AVD multi-session default settings under /api/AVD/DefaultSettings/MultiSession, adding no
 * actions.
 */
using RASAdminEngine.Processes.FSLogixProc;
using RASAdminEngine.Processes.SubListObjProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.AVD;

[Route("/api/AVD/DefaultSettings/MultiSession")]
[ApiController]
[RASGroupController(defaultGroup: "0-Infrastructure/AVD/1-Default settings/Multi Session/FSLogix", subGroup: "General Settings")]
[ApiExplorerSettings(IgnoreApi = false)]
[BindFromController<ServerDefObjType>(ServerDefObjType.AVD_MultiSession)]
public class AVDMultiSessionDefaultSettingsFSLogixGeneralController : FSLogixGeneralDefObjController
{
    public AVDMultiSessionDefaultSettingsFSLogixGeneralController(IHeaderService headerService) : base(headerService)
    {

    }
}
