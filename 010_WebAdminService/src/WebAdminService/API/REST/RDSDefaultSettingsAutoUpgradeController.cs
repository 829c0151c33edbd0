/*
 * Publishes the auto-upgrade endpoints of AutoUpgradeDefObjController under api/RDSDefaultSettings
 * for the RDSDefaultSettings object type named in BindFromController, with no actions of its own.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.SubListObjProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    // Site AutoUpgrade controller
    [Route("api/RDSDefaultSettings")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/1-Default settings", "Auto-upgrade")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<ServerDefObjType>(ServerDefObjType.RDSDefaultSettings)]
    public class RDSDefaultSettingsAutoUpgradeController : AutoUpgradeDefObjController
    {
        /// <summary>
        /// Hands the header service straight to the base controller.
        /// </summary>
        public RDSDefaultSettingsAutoUpgradeController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
