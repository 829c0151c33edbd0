/*
 * Returns provider system status under api/Provider, either for every provider reached through a
 * site and server or for one provider by id. Both actions run GetProviderStatusProc with
 * GetProviderStatusProcModel. In both, BindFromControllerAttribute fixes StatusLevel.Recovery, so
 * neither caller supplies a status level.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using RASAdminEngine.Core.OutputModels.ProviderSystemInfo;
using RASAdminEngine.Processes.ProviderProc;

using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/Provider")]
    [ApiController]
    [RASGroupControllerAttribute("0-Infrastructure/Providers", "Status")]
    public class ProviderStatusController : RASBaseController
    {
        public ProviderStatusController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// The site-wide form names Server to RASOperation and documents an array of
        /// ProviderSysInfo for 200.
        /// </summary>
        [HttpGet("Status")]
        [BindFromControllerAttribute<RASAdminEngine.Core.StatusLevel>(RASAdminEngine.Core.StatusLevel.Recovery)]
        [ProducesResponseType(typeof(ProviderSysInfo[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetProviderStatusProcModel),typeof(GetProviderStatusProc), "Server")]
        public void GetBySite([BindFromQuery]uint SiteId, [BindFromQuery]string Server) //returns ProviderSysInfo[]
        {
        }

        /// <summary>
        /// The by-id form takes id from the route with no binding attribute, names Id to
        /// RASOperation, and documents a single ProviderSysInfo.
        /// </summary>
        [HttpGet("{id}/Status")]
        [BindFromControllerAttribute<RASAdminEngine.Core.StatusLevel>(RASAdminEngine.Core.StatusLevel.Recovery)]
        [ProducesResponseType(typeof(ProviderSysInfo), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetProviderStatusProcModel), typeof(GetProviderStatusProc), "Id")]
        public void Get(uint id) //returns ProviderSysInfo
        {
        }



    }
}
