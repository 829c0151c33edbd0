/*
 * Exposes the actions inherited from PubItemOSFilter under the api/PubFolders route prefix.
 * ASP.NET Core joins that prefix to each inherited action's template.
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
    /// IgnoreApi = false lets the inherited OS-filter actions appear in the API description.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = false)]
    [Route("api/PubFolders")]
    [ApiController]
    public class FolderClientOSFiltersController : PubItemOSFilter
    {

        /// <summary>
        /// Hands the header service to the base constructor and does nothing else.
        /// </summary>
        public FolderClientOSFiltersController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
