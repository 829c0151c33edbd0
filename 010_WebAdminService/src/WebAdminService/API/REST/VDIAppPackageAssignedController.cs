/*
 * Publishes the app-package-assignment actions inherited from AppPackageAssignedObjController for
 * VDI host pools, with the object type fixed to AppPackageAssignedObjType.VDIHostPool.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Several host-pool controllers share this route prefix, so their inherited actions must
    /// differ in path or verb, or ASP.NET Core reports an ambiguous match.
    /// </summary>
    [Route("api/VDI/HostPool")]
    [ApiController]
    [RASGroupController("0-Infrastructure/VDI/Host Pool", "AppPackageAssigned")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<AppPackageAssignedObjType>(AppPackageAssignedObjType.VDIHostPool)]
    public class VDIAppPackageAssignedController : AppPackageAssignedObjController
    {
        public VDIAppPackageAssignedController(IHeaderService headerService) : base(headerService) { }
    }
}
