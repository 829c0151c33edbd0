/*
 * Exposes a single GET action that runs InvokeCheckForUpdateProc and returns its CheckForUpdate
 * results. The action body is empty; its route, result types and process are set entirely by
 * attributes.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.CheckForUpdateProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [ApiController]
    [Route("api/[controller]")]
    [RASGroupController("CheckForUpdate", "0-Basic Operations")]
    public class CheckForUpdateController : RASBaseController
    {
        /// <summary>
        /// Only the header service is passed to the base class; no file manager is needed, since no
        /// files are handled.
        /// </summary>
        public CheckForUpdateController(IHeaderService headerService) :
          base(headerService)
        {
        }
        [HttpGet()]
        [ProducesResponseType(200, Type = typeof(CheckForUpdate[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(InvokeCheckForUpdateProcModel), typeof(InvokeCheckForUpdateProc), "__AllParameterSets")]
        public void CheckForUpdate()
        {

        }
    }
}
