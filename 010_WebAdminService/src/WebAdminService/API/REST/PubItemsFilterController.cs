using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Assignment;
using RASAdminEngine.Processes.PublishingProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Source to Filter bindings Controller
    /// </summary>
    [ApiController]
    [Route("api/PubItems")]
    [RASGroupController("3-Publishing/Filters", "0-Basic Operations")]
    public class PubItemsFilterController : RASBaseController
    {
        /// <summary>
        /// PubItems Filter Controller Constructor
        /// </summary>
        public PubItemsFilterController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Returns Filter <see cref="IAssignmentFilter"/> based on id
        /// </summary>
        [HttpGet("{id}/Filter")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PubItemFilter))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetPubItemFilterProcModel), typeof(GetPubItemFilterProc), "Id")]
        public void GetFilter(uint id)
        {
        }

        /// <summary>
        /// Updates Filter (<see cref="IAssignmentFilter"/>) based on id
        /// </summary>
        [HttpPut("{id}/Filter")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetPubItemFilterProc), "Id")]
        public void SetFilter([InputModel] SetPubItemFilterProcModel procModel, uint id)
        {
        }
    }
}
