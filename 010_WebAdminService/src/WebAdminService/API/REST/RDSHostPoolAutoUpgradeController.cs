/*
 * Reuses the actions of AutoUpgradeObjController for host pools. No action is declared here, the
 * routes sit under api/RDS/HostPool, and BindFromController binds HostPoolObjType.@default with an
 * empty second argument.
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
    /// 3-Infrastructure->3-RD Session Host->3-Host Pool->RDSHostPoolAutoUpgradeController
    /// </summary>
    [Route("api/RDS/HostPool")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/3-Host Pool", "Auto-upgrade")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<HostPoolObjType>(HostPoolObjType.@default, "")]
    public class RDSHostPoolAutoUpgradeController
        : AutoUpgradeObjController
    {
        /// <summary>
        /// Only forwards the injected header service to the base constructor, with no further
        /// setup.
        /// </summary>
        public RDSHostPoolAutoUpgradeController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
