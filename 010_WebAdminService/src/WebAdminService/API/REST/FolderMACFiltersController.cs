/*
 * Exposes the actions inherited from PubItemMACFilterController under the api/PubFolders route
 * prefix. ASP.NET Core combines that prefix with each inherited action's own template, and this
 * class only supplies the constructor. The injected header service goes straight to the base.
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
    /// IgnoreApi is false, so the inherited MAC-filter actions are listed in the API description
    /// for this prefix.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = false)]
    [ApiController]
    [Route("api/PubFolders")]
    public class FolderMACFiltersController : PubItemMACFilterController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FolderMACFiltersController"/> class.
        /// </summary>
        public FolderMACFiltersController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
