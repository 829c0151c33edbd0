/*
 * Publishes the auto-upgrade actions inherited from AutoUpgradeObjController for VDI host pools,
 * binding HostPoolObjType.VDI so the shared base works on that pool kind.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Processes.HostPoolProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/VDI/HostPool")]
    [ApiController]
    [RASGroupController("0-Infrastructure/VDI/Host Pool", "Auto-upgrade")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<HostPoolObjType>(HostPoolObjType.VDI)]
    public class VDIHostPoolAutoUpgradeController : AutoUpgradeObjController
    {
        /// <summary>
        /// The header service is only passed through to the base controller, and this class keeps
        /// no state of its own.
        /// </summary>
        public VDIHostPoolAutoUpgradeController(IHeaderService headerService) : base(headerService) { }
    }
}
