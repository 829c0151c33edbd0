/*
 * Publishes the application-package assignment endpoints of AppPackageAssignedDefController at
 * api/VDIDefaultSettings, with ServerDefObjType.VDIHostServer attached through BindFromController.
 * The class adds nothing but a constructor that forwards the header service to its base.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.SubListObjProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST;

[Route("api/VDIDefaultSettings")]
[ApiController]
[ApiExplorerSettings(IgnoreApi = false)]
[BindFromController<ServerDefObjType>(ServerDefObjType.VDIHostServer)]
[RASGroupController("0-Infrastructure/VDI/1-Default settings", "AppPackageAssigned")]
public class VDIDefaultSettingsAssignedAppPackageController : AppPackageAssignedDefController
{
    public VDIDefaultSettingsAssignedAppPackageController(IHeaderService headerService) : base(headerService) { }
}
