/*
 * Exposes the actions of HostPoolController under api/RDS/HostPool in the Commands documentation
 * group, which it shares with RDSHostPoolCommandsController. BindFromController binds
 * HostPoolObjType.@default without the empty second argument that the auto-upgrade controller
 * passes.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.HostPoolProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// 3-Infrastructure->4-RD Session Host->3-Host Pool->Commands->RDSHostPoolCommands2Controller
    /// </summary>
    [Route("api/RDS/HostPool")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/3-Host Pool", "Commands")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<HostPoolObjType>(HostPoolObjType.@default)]
    public class RDSHostPoolCommandsController2
        : HostPoolController
    {
        /// <summary>
        /// Forwards the header service to the base constructor and adds nothing else to the
        /// instance.
        /// </summary>
        public RDSHostPoolCommandsController2(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
