/*
 * Exposes the app-package-assigned endpoints inherited from AppPackageAssignedDefController for
 * the AVD multi-session default settings under /api/AVD/DefaultSettings/MultiSession. No actions
 * are declared here.
 */
using RASAdminEngine.Processes.SubListObjProc;
using RASAdminEngine.Processes;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.AVD;

[Route("/api/AVD/DefaultSettings/MultiSession")]
[ApiController]
[RASGroupController(defaultGroup: "0-Infrastructure/AVD/1-Default settings/Multi Session", subGroup: "AppPackageAssigned")]
[ApiExplorerSettings(IgnoreApi = false)]
[BindFromController<ServerDefObjType>(ServerDefObjType.AVD_MultiSession)]
public class AVDMultiSessionDefaultSettingsAppPackageAssignedController : AppPackageAssignedDefController
{
    public AVDMultiSessionDefaultSettingsAppPackageAssignedController(IHeaderService headerService) : base(headerService)
    {

    }
}
