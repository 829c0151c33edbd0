/*
 * Exposes the actions inherited from PubItemMACFilterController under the api/PubRDSApps route
 * prefix. That prefix is combined with each inherited action's own template.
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
    /// IgnoreApi = false lets the inherited actions appear in the API description for this prefix.
    /// </summary>
    [ApiController]
    [Route("api/PubRDSApps")] 
    [ApiExplorerSettings(IgnoreApi = false)]
    public class AppMACFiltersController : PubItemMACFilterController
    {

        /// <summary>
        /// Forwards the injected header service and adds no further state or behaviour.
        /// </summary>
        public AppMACFiltersController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
