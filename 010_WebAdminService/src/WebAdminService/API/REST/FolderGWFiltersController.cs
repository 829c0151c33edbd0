/*
 * Serves the gateway-filter actions of PubItemGWFilterController under api/PubFolders. POST and
 * GET use {id}/GWFilters, and DELETE uses {id}/GWFilters/{ip}.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using RASAdminEngine.Core.Enumerations;
using RASAdminEngine.Processes.PubFilterProc;
using RASAdminEngine.Processes.PublishingProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Overrides the base class's IgnoreApi = true so these folder routes are listed.
    /// </summary>
    [Route("api/PubFolders")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    public class FolderGWFiltersController : PubItemGWFilterController
    {

        /// <summary>
        /// The header service goes to the base unchanged, and nothing else is added.
        /// </summary>
        public FolderGWFiltersController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
