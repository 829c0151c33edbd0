using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.RDSProc;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Remote App Filters controller.
    /// </summary>
    [Route("api/PubRDSApps")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    public class AppClientFiltersController : PubItemClientFilterController
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        /// <param name="headerService"> HeaderService injection.</param>
        public AppClientFiltersController(IHeaderService headerService) : base(headerService) { }
    }
}
