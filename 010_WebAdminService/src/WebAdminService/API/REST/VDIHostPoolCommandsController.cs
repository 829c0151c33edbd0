/*
 * Publishes the command actions inherited from HostPoolController under the VDI host-pool route,
 * with HostPoolObjType.VDI bound so the base acts on VDI pools.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Processes.HostPoolProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/VDI/HostPool")]
    [ApiController]
    [RASGroupController("0-Infrastructure/VDI/Host Pool", "Commands")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<HostPoolObjType>(HostPoolObjType.VDI)]
    public class VDIHostPoolCommandsController : HostPoolController
    {
        /// <summary>
        /// Adds no actions, so every endpoint of this controller comes from HostPoolController.
        /// </summary>
        public VDIHostPoolCommandsController(IHeaderService headerService) : base(headerService) { }
    }
}
