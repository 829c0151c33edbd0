/*
 * Reports the status of RDS servers under api/RDS, either for every server of a site, optionally
 * filtered by Server, or for one server by id. Both handlers fill the GetRDSStatusProcModel
 * exposed as CurrentModel, fix the status level at Minimal and run GetRDSStatusProc. A null result
 * is replaced with an empty value, so the response body is never null.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.RDSProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    [ApiController]
    [Route("api/RDS")]
    public class RDSStatusController : RASBaseController
    {
        public RDSStatusController(IHeaderService headerService)
            : base(headerService)
        {
        }

        [HttpGet("status")]
        [RASOperation(ParameterSetName = "Server", ModelType = typeof(GetRDSStatusProcModel))]
        [ProducesResponseType(typeof(RDSSysInfo[]), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetBySite([FromQuery]UInt32 SiteId, [FromQuery]String Server)
        {
            var procModel = (GetRDSStatusProcModel)CurrentModel;
            procModel.SiteId = SiteId;
            procModel.Server = Server;
            // Minimal is fixed here, so this route offers no way to request a more detailed status
            // level.
            procModel.StatusLevel = StatusLevel.Minimal;
            // A null process result becomes an empty array, so a site with no matching servers
            // gets 200 with [].
            var res = await ProcessRequest<GetRDSStatusProc>() ?? Array.Empty<RDSSysInfo>();
            return Ok(res);
        }

        [HttpGet("{id}/status")]
        [RASOperation(ParameterSetName = "Id", ModelType = typeof(GetRDSStatusProcModel))]
        [ProducesResponseType(typeof(RDSSysInfo), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> Get(UInt32 id)
        {
            var procModel = (GetRDSStatusProcModel)CurrentModel;
            procModel.StatusLevel = StatusLevel.Minimal;
            procModel.Id = id;
            // A null result becomes a default RDSSysInfo instead of a null body.
            var res = await ProcessRequest<GetRDSStatusProc>() ?? new RDSSysInfo();
            return Ok(res);
        }
    }
}
