/*
 * Lists, adds and deletes the user filters of one published item, addressed by a route of the form
 * {id}/UserFilters. Each action fills a process model with route values, runs a process through
 * the base controller's ProcessRequest and turns completion into a status code. Remove and Get
 * cast CurrentModel to the model type set in their RASOperation attribute, while Create takes a
 * model bound from the request by InputModel and fails with a PROCESS_MODEL error if binding
 * produced null. Both adding and removing run BaseSetPubItemFilterProc. The controller is excluded
 * from the API explorer.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.Parsing;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Helpers;
using WebAdminService.API.REST.Core.Interfaces;
using RASAdminEngine.Core.Exceptions;
using Microsoft.AspNetCore.Mvc.Versioning;
using System;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.DataStructures.PublishingEnums;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Processes.PubFilterProc;

namespace WebAdminService.API.REST
{
	/// <summary>
	/// PubItemUserFilterController class.
	/// </summary>
	[ApiExplorerSettings(IgnoreApi = true)]
    public class PubItemUserFilterController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PubItemUserFilterController"/> class.
        /// <param name="headerService">New header service <see cref="IHeaderService" />.</param>
        /// </summary>
        public PubItemUserFilterController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// RemovePubItemUserFilter.
        /// </summary>
        /// <param name="id">Resource Id.</param>
        /// <returns>The <see cref="Task{IActionResult}" />.</returns>
        [RASOperation(ModelType = typeof(RemovePubItemUserFilterProcModel), ParameterSetName = "Id")]
        [HttpDelete("{id}/UserFilters/{account}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(404)]
        [ProducesResponseType(401)]
        public async Task<IActionResult> Remove(uint id, string account)
        {
	        //Process Model
	        var procModel = (RemovePubItemUserFilterProcModel) CurrentModel;
	        // The account route segment is stored exactly as received; no lookup or validation
	        // happens here.
	        procModel.Account = account;
            // The process is then run without passing the model, so it works from the same
            // CurrentModel object these two assignments changed.
            procModel.Id = id;

            //Process
            var res = await ProcessRequest<BaseSetPubItemFilterProc>()
                .ConfigureAwait(true);
            
            // The process result is ignored, and a successful removal answers 204 with an empty
            // body.
            return StatusCode(204);
        }

        /// <summary>
        /// Get.
        /// </summary>
        /// <param name="id">Resource Id.</param>
        /// <returns>The <see cref="Task{IActionResult}" />.</returns>
        [RASOperation(ModelType = typeof(GetPubItemUserFilterProcModel), ParameterSetName = "Id")]
        [HttpGet("{id}/UserFilters")]
        [ProducesResponseType(typeof(List<UserFilter>), 200)]
        [ProducesResponseType(404)]
        [ProducesResponseType(401)]
        public async Task<IActionResult> Get(uint id)
        {
            //Process Model
            var procModel = (GetPubItemUserFilterProcModel) CurrentModel;
            // Setting Id from the route ties the query to the item named in the URL.
            procModel.Id = id;

            //Process
            var res = await ProcessRequest<GetPubItemUserFilterProc>(procModel)
                .ConfigureAwait(true);
            
            // The process result is returned with status 200; the declared response type is a list
            // of UserFilter.
            return Ok(res);
        }

        /// <summary>
        /// Create.
        /// </summary>
        /// <param name="procModel">Process model <see cref="AddPubItemUserFilterProcModel" />.</param>
        /// <param name="id">Resource Id.</param>
        /// <returns>The <see cref="Task{IActionResult}" />.</returns>
        [RASOperation(ParameterSetName = "Id")]
        [HttpPost("{id}/UserFilters")]
        [ProducesResponseType(201)]
        [ProducesResponseType(404)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        public async Task<IActionResult> Create([InputModel] AddPubItemUserFilterProcModel procModel, uint id)
        {
            //Process Model
            if (procModel == null)
                throw new RASOperationException($"Failed to bind to {TypeHelper.TypeName(procModel)}",
	                RASErrorCategory.PROCESS_MODEL);
            // Assigned after binding, so the route id always wins over an Id in the request body.
            procModel.Id = id;

            //Process
            var res = (PubItem) await ProcessRequest<BaseSetPubItemFilterProc>(procModel)
                .ConfigureAwait(true);

            // Only reached when the result casts to PubItem; the reply is 201 with no body.
            return StatusCode(201);
        }
    }
}
