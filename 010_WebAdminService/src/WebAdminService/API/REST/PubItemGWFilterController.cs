/*
 * Implements the gateway-filter endpoints that the App, Desktop and Folder GW filter controllers
 * inherit: POST and GET on {id}/GWFilters, and DELETE on {id}/GWFilters/{ip}. Each action copies
 * the route id, plus the gateway address for removal, onto a process model and awaits
 * ProcessRequest from RASBaseController with an engine process type. Create and Remove both use
 * BaseSetPubItemFilterProc and return only a status code. Get returns the process result as its
 * body.
 */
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
using System.Linq;
using System.Threading.Tasks;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Helpers;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Hidden from the API description here, because the derived controllers turn it back on and
    /// supply the route prefix for these templates.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public class PubItemGWFilterController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PubItemGWFilterController"/> class.
        /// </summary>
        /// <param name="headerService">The header service.</param>
        public PubItemGWFilterController(IHeaderService headerService) : base(headerService)
        {
        }



        /// <summary>
        /// Creates the specified procedure model.
        /// </summary>
        /// <param name="procModel">The procedure model.</param>
        /// <param name="id">The identifier.</param>
        [ProducesResponseType((int)StatusCodes.Status201Created)]
        [ProducesResponseType((int)StatusCodes.Status409Conflict)]
        [ProducesResponseType((int)StatusCodes.Status401Unauthorized)]
        [ProducesResponseType((int)StatusCodes.Status404NotFound)]
        [RASOperation(ParameterSetName = "Id")]
        [HttpPost("{id}/GWFilters")]
        public async Task<IActionResult> Create([InputModel] AddPubItemGWFilterProcModel procModel, uint id)
        {
            // A null model becomes an invalid-input RASOperationException before any field is
            // touched or the engine is called.
            if (procModel == null) throw new RASOperationException($"Failed to bind to {TypeHelper.TypeName(procModel)}", RASErrorCategory.InvalidInputParameter);
            // Marks the model with the Id parameter set, matching the RASOperation attribute
            // above. The IP controller's Create makes no such call.
            procModel.SetParameterSetName("Id");
            // The route id overwrites any Id that arrived in the request body.
            procModel.Id = id;
            // Runs the same set-filter process that Remove uses, with the populated model passed
            // explicitly.
            var res = (PubItem)await ProcessRequest<BaseSetPubItemFilterProc>(procModel);
            // Responds with 201 and no body or location header.
            return StatusCode(StatusCodes.Status201Created);
        }

        /// <summary>
        /// Returns the GWFilters of the specified published RemoteApp or Desktop.
        /// </summary>
        /// <param name="id">The identifier.</param>
        [ProducesResponseType((int)StatusCodes.Status401Unauthorized)]
        [ProducesResponseType((int)StatusCodes.Status404NotFound)]
        [RASOperation(ModelType = typeof(GetPubItemGWFilterProcModel), ParameterSetName = "Id")]
        [HttpGet("{id}/GWFilters")]
        public async Task<IActionResult> Get(uint id)
        {
            // The cast must match the ModelType named in this action's RASOperation attribute, or
            // it throws InvalidCastException.
            var procModel = (GetPubItemGWFilterProcModel)CurrentModel;
            procModel.Id = id;
            // Unlike Create and Remove, the process result is returned as the 200 response body.
            var res = await ProcessRequest<GetPubItemGWFilterProc>(procModel);
            return Ok(res);
        }

        /// <summary>
        /// Removes a gateway from the GWFilters of the specified published RemoteApp or Desktop.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="ip">The ip.</param>
        [HttpDelete("{id}/GWFilters/{ip}")]
        [ProducesResponseType((int)StatusCodes.Status204NoContent)]
        [ProducesResponseType((int)StatusCodes.Status401Unauthorized)]
        [ProducesResponseType((int)StatusCodes.Status404NotFound)]
        [RASOperation(ModelType = typeof(RemovePubItemGWFilterProcModel), ParameterSetName = "Id")]
        public async Task<IActionResult> Remove(uint id, string ip)
        {
            // The model comes from CurrentModel rather than an argument, so the route values are
            // copied onto it below.
            var procModel = (RemovePubItemGWFilterProcModel)CurrentModel;
            // The gateway to remove is the raw {ip} route segment, taken as a string.
            procModel.IP = ip;
            procModel.Id = id;
            // No model argument is passed, because IP and Id were set on the object CurrentModel
            // returned. Unlike the IP and client Remove, SetBoundParameters is not called first.
            var res = await ProcessRequest<BaseSetPubItemFilterProc>();
            // Success is 204 with an empty body.
            return StatusCode(StatusCodes.Status204NoContent);
        }
    }
}
