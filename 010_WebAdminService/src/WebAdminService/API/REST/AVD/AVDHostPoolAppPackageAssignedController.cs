/*
 * Exposes the app-package-assigned endpoints that AppPackageAssignedObjController provides, under
 * api/AVD/HostPool and grouped with the AVD host pool entries, while declaring no actions of its
 * own.
 */
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.AVD;

[Route("api/AVD/HostPool")]
[ApiController]
[RASGroupController(defaultGroup: "0-Infrastructure/AVD/Host Pool", subGroup: "AppPackageAssigned")]
[ApiExplorerSettings(IgnoreApi = false)]
[BindFromController<AppPackageAssignedObjType>(AppPackageAssignedObjType.HostPoolAVD)]
public class AVDHostPoolAppPackageAssignedController : AppPackageAssignedObjController
{
    public AVDHostPoolAppPackageAssignedController(IHeaderService headerService) : base(headerService)
    {

    }
}
