/*
 * Exposes the FSLogix general-settings endpoints of FSLogixGeneralObjController for a single host
 * under api/RDS/Host, bound to FSLogixServerObjType.RDSHost, with no actions of its own.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.FSLogixProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    // Site FSLogixGeneral object controller
    [Route("api/RDS/Host")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/2-Host/FSLogix", "General Settings")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<FSLogixServerObjType>(FSLogixServerObjType.RDSHost)]
    public class RDSHostFSLogixGeneralController : FSLogixGeneralObjController
    {
        /// <summary>
        /// Passes the header service to the base class and keeps no state.
        /// </summary>
        public RDSHostFSLogixGeneralController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
