/*
 * Declares a single HTTP PUT action for enabling printing and scanning; its body is empty, and its
 * RASOperation attribute names the InvokeEnablePrintingScanningProc process and its model with the
 * "__AllParameterSets" parameter set.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.PrintingScanningProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// ASP.NET Core drops the "Controller" suffix when it fills in [controller], so the Enable
    /// action is served at PUT api/PrintingScanning/Enable.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("2-Site settings", "Printing/Scanning")]
    [ApiController]
    public class PrintingScanningController : RASBaseController
    {
        /// <summary>
        /// Only the header service goes to the base class, because this controller takes no
        /// IFileManager, unlike PrintingSettingsController.
        /// </summary>
        public PrintingScanningController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Enable printing/scanning operations
        /// </summary>
        /// <param name="procModel">Process parameters</param>
        /// <response code="204">No content</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [RASOperation(typeof(InvokeEnablePrintingScanningProcModel), typeof(InvokeEnablePrintingScanningProc), "__AllParameterSets")]
        [HttpPut("Enable")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void Enable([InputModel] InvokeEnablePrintingScanningProcModel procModel)
        {
        }
    }
}
