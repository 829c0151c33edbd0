/*
 * Serves the FSLogix general-settings endpoints of FSLogixGeneralDefObjController under
 * api/RDSDefaultSettings, bound to ServerDefObjType.RDSDefaultSettings, and declares no actions
 * itself.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.SubListObjProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    // FSLogixGeneral object controller
    [Route("api/RDSDefaultSettings")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/1-Default settings/FSLogix", "General Settings")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<ServerDefObjType>(ServerDefObjType.RDSDefaultSettings)]
    public class RDSDefaultSettingsFSLogixGeneralSController : FSLogixGeneralDefObjController
    {
        /// <summary>
        /// Passes the header service to the base class and keeps nothing of its own.
        /// </summary>
        public RDSDefaultSettingsFSLogixGeneralSController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
