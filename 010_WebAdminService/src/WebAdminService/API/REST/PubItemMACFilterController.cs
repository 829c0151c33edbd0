/*
 * Lists, adds and deletes the MAC filters of one published item, addressed by a route of the form
 * {id}/MACFilters. Each action fills a process model with route values, runs a process through the
 * base controller's ProcessRequest, and maps completion to a status code. Remove and Get cast
 * CurrentModel to the model type named by their RASOperation attribute, while Create binds its
 * model from the request via InputModel. Adding and removing both run BaseSetPubItemFilterProc and
 * differ here only in the model they use. The class is hidden from the API explorer.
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
	/// PubItemMACFilterController class.
	/// </summary>
	[ApiExplorerSettings(IgnoreApi = true)]
    public class PubItemMACFilterController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PubItemMACFilterController"/> class.
        /// <param name="headerService">New header service <see cref="IHeaderService" />.</param>
        /// </summary>
        public PubItemMACFilterController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// RemovePubItemMACFilter.
        /// </summary>
        /// <param name="id">Resource Id.</param>
        /// <returns>The <see cref="Task{IActionResult}" />.</returns>
        [RASOperation(ModelType = typeof(RemovePubItemMACFilterProcModel), ParameterSetName = "Id")]
        [HttpDelete("{id}/MACFilters/{mac}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(404)]
        [ProducesResponseType(401)]
        public async Task<IActionResult> Remove(uint id, string mac)
        {
	        // The cast only succeeds if CurrentModel really holds a
	        // RemovePubItemMACFilterProcModel, which ties this line to the ModelType in the
	        // attribute above.
	        var procModel = (RemovePubItemMACFilterProcModel) CurrentModel;
	        // The mac route segment is copied unchanged, with no parsing or format check here.
	        procModel.MAC = mac;
            procModel.Id = id;
            // Marks which properties were supplied by the caller; the names match the route
            // parameters, so renaming a route segment means changing this list too.
            procModel.SetBoundParameters(new List<string>() { "mac", "id" });

            // Unlike Get and Create, no model is passed, so the process depends on the values set
            // above on the object CurrentModel returned.
            var res = await ProcessRequest<BaseSetPubItemFilterProc>()
                .ConfigureAwait(true);
            
            // The process result is not returned; a successful delete always answers 204 with no
            // body.
            return StatusCode(204);
        }

        /// <summary>
        /// Get.
        /// </summary>
        /// <param name="id">Resource Id.</param>
        /// <returns>The <see cref="Task{IActionResult}" />.</returns>
        [RASOperation(ModelType = typeof(GetPubItemMACFilterProcModel), ParameterSetName = "Id")]
        [HttpGet("{id}/MACFilters/")]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> Get(uint id)
        {
            //Process Model
            var procModel = (GetPubItemMACFilterProcModel) CurrentModel;
            // The route id overrides any Id already on the model.
            procModel.Id = id;

            //Process
            var res = await ProcessRequest<GetPubItemMACFilterProc>(procModel)
                .ConfigureAwait(true);
            
            // Whatever the process returns is sent back as-is with status 200.
            return Ok(res);
        }

        /// <summary>
        /// Create.
        /// </summary>
        /// <param name="procModel">Process model <see cref="AddPubItemMACFilterProcModel" />.</param>
        /// <param name="id">Resource Id.</param>
        /// <returns>The <see cref="Task{IActionResult}" />.</returns>
        [RASOperation(ParameterSetName = "Id")]
        [HttpPost("{id}/MACFilters/")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        public async Task<IActionResult> Create([InputModel] AddPubItemMACFilterProcModel procModel, uint id)
        {
            //Process Model
            if (procModel == null)
                throw new RASOperationException($"Failed to bind to {TypeHelper.TypeName(procModel)}", 
	                RASErrorCategory.PROCESS_MODEL);
            // The route id is written after binding, so it overrides any Id sent in the body.
            procModel.Id = id;

            //Process
            var res = (PubItem) await ProcessRequest<BaseSetPubItemFilterProc>(procModel)
                .ConfigureAwait(true);

            // The cast to PubItem above throws if the process returns another type, so 201 is
            // reached only after a PubItem result; no body or location is sent.
            return StatusCode(201);
        }
    }
}
