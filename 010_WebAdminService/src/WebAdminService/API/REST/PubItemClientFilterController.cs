using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using RASAdminEngine.Core.Enumerations;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PubFilterProc;
using RASAdminEngine.Processes.PublishingProc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Helpers;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Hidden from API explorer and given no [Route] or [ApiController]. Its actions are reachable
    /// only through derived controllers that add both and set IgnoreApi to false.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public class PubItemClientFilterController : RASBaseController
    {
        public PubItemClientFilterController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Adds an authorized client to a RemoteApp or folder, or blocks a client from accessing a RemoteApp or folder.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>A <see cref="Task{TResult}"/> representing the asynchronous operation.</returns>
        [HttpPost("{id}/ClientFilters")]
        [RASOperation(ParameterSetName = "Id")]
        [ProducesResponseType((int)StatusCodes.Status201Created)]
        [ProducesResponseType((int)StatusCodes.Status409Conflict)]
        [ProducesResponseType((int)StatusCodes.Status404NotFound)]
        [ProducesResponseType((int)StatusCodes.Status401Unauthorized)]

        public async Task<IActionResult> Create([InputModel] AddPubItemClientFilterProcModel procModel, uint id)
        {
            // If binding yields null, this reports InvalidInputParameter instead of failing with a
            // NullReferenceException on the next line.
            if (procModel == null) throw new RASOperationException($"Failed to bind to {TypeHelper.TypeName(procModel)}", RASErrorCategory.InvalidInputParameter);
            // The route id overwrites any Id sent in the body, so the URL always decides which
            // item is changed.
            procModel.Id = id;
            var res = (PubItem)await ProcessRequest<BaseSetPubItemFilterProc>(procModel);
            // Replies 201 with an empty body. The result of the process is not included.
            return StatusCode(StatusCodes.Status201Created);
        }

        /// <summary>
        /// Returns the ClientFilters of the specified published RemoteApp or Desktop.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        /// A <see cref="Task{TResult}" /> representing the asynchronous operation.
        /// </returns>
        [HttpGet("{id}/ClientFilters")]
        [ProducesResponseType((int)StatusCodes.Status401Unauthorized)]
        [RASOperation(ModelType = typeof(GetPubItemClientFilterProcModel), ParameterSetName = "Id")]
        [ProducesResponseType((int)StatusCodes.Status404NotFound)]
        public async Task<IActionResult> Get(uint id)
        {
            // The cast assumes CurrentModel has the ModelType named in the RASOperation attribute.
            // Any other type throws InvalidCastException.
            var procModel = (GetPubItemClientFilterProcModel)CurrentModel;
            procModel.Id = id;
            var res = await ProcessRequest<GetPubItemClientFilterProc>(procModel);
            return Ok(res);
        }


        /// <summary>
        /// Removes an authorized client from the client filters of the specified published RemoteApp or Desktop.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="client">The client.</param>
        /// <returns>A <see cref="Task{TResult}"/> representing the asynchronous operation.</returns>
        [HttpDelete("{id}/ClientFilters/{client}")]
        [ProducesResponseType((int)StatusCodes.Status401Unauthorized)]
        [ProducesResponseType((int)StatusCodes.Status204NoContent)]
        [RASOperation(ModelType = typeof(RemovePubItemClientFilterProcModel), ParameterSetName = "Id")]
        [ProducesResponseType((int)StatusCodes.Status404NotFound)]
        public async Task<IActionResult> Remove(uint id, string client)
        {
            var procModel = (RemovePubItemClientFilterProcModel)CurrentModel;
            procModel.Client = client;
            procModel.Id = id;
            // Marks the values set above as bound. nameof yields "client" and "id", so renaming
            // these parameters changes the reported names.
            procModel.SetBoundParameters(new List<string>() { nameof(client), nameof(id) });
            var res = await ProcessRequest<BaseSetPubItemFilterProc>();
            return StatusCode(StatusCodes.Status204NoContent);
        }
    }
}
