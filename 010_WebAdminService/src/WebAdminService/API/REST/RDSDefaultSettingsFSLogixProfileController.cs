/*
 * Serves the FSLogix profile container endpoints of FSLogixProfileDefObjController under
 * api/RDSDefaultSettings, bound to ServerDefObjType.RDSDefaultSettings, and declares no actions of
 * its own.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.SubListObjProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    // FSLogixProfile default object controller
    [Route("api/RDSDefaultSettings")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/1-Default settings/FSLogix", "Profile Container")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<ServerDefObjType>(ServerDefObjType.RDSDefaultSettings)]
    public class RDSDefaultSettingsFSLogixProfileController : FSLogixProfileDefObjController
    {
        /// <summary>
        /// Passes the header service to the base class and keeps nothing of its own.
        /// </summary>
        public RDSDefaultSettingsFSLogixProfileController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
