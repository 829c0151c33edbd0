/*
 * Implements the IP-filter endpoints inherited by the App, Desktop and Folder IP filter
 * controllers: POST and GET on {id}/IPFilters, and DELETE on {id}/IPFilters/{ip}. Each action puts
 * the route id, plus the address for removal, onto a process model and awaits ProcessRequest from
 * RASBaseController. Create and Remove share BaseSetPubItemFilterProc and return only a status
 * code, while Get returns the process result.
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
    /// Kept out of the API description here, because only the derived controllers, which add a
    /// route prefix, list these actions.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public class PubItemIPFilterController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PubItemIPFilterController"/> class.
        /// </summary>
        /// <param name="headerService">The header service.</param>
        public PubItemIPFilterController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Blocks a client IP address at the RemoteApp level.
        /// </summary>
        /// <param name="id">The identifier.</param>
        [ProducesResponseType((int)StatusCodes.Status401Unauthorized)]
        [RASOperation(ParameterSetName = "Id")]
        [ProducesResponseType((int)StatusCodes.Status404NotFound)]
        [HttpPost("{id}/IPFilters")]
        [ProducesResponseType((int)StatusCodes.Status409Conflict)]
        [ProducesResponseType((int)StatusCodes.Status201Created)]
        public async Task<IActionResult> Create([InputModel]AddPubItemIPFilterProcModel procModel, uint id)
        {
            // A null model is rejected as invalid input before anything reaches ProcessRequest.
            if (procModel == null) throw new RASOperationException($"Failed to bind to {TypeHelper.TypeName(procModel)}", RASErrorCategory.InvalidInputParameter);
            // The route id replaces any Id supplied in the body.
            procModel.Id = id;
            // Runs the same set-filter process as Remove. Unlike the gateway Create, no parameter
            // set is applied to the model first.
            var res = (PubItem)await ProcessRequest<BaseSetPubItemFilterProc>(procModel);
            // Responds with 201 and no body or location header.
            return StatusCode(StatusCodes.Status201Created);
        }

        /// <summary>
        /// Returns the IPFilters of the specified published RemoteApp or Desktop.
        /// </summary>
        /// <param name="id">The identifier.</param>
        [ProducesResponseType((int)StatusCodes.Status401Unauthorized)]
        [ProducesResponseType((int)StatusCodes.Status200OK, Type = typeof(AllowedIPs))]
        [ProducesResponseType((int)StatusCodes.Status404NotFound)]
        [RASOperation(ModelType = typeof(GetPubItemIPFilterProcModel), ParameterSetName = "Id")]
        [HttpGet("{id}/IPFilters")]
        public async Task<IActionResult> Get(uint id)
        {
            // The cast must match the ModelType in this action's RASOperation attribute, or it
            // throws InvalidCastException.
            var procModel = (GetPubItemIPFilterProcModel)CurrentModel;
            procModel.Id = id;
            // The process result becomes the 200 body, documented above as AllowedIPs.
            var res = await ProcessRequest<GetPubItemIPFilterProc>(procModel);
            return Ok(res);
        }

        /// <summary>
        /// Removes a blocked client IP address from the IPFilters of the specified published RemoteApp or Desktop.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="ip">The ip.</param>
        [ProducesResponseType((int)StatusCodes.Status404NotFound)]
        [ProducesResponseType((int)StatusCodes.Status401Unauthorized)]
        [ProducesResponseType((int)StatusCodes.Status204NoContent)]
        [HttpDelete("{id}/IPFilters/{ip}")]
        [RASOperation(ModelType = typeof(RemovePubItemIPFilterProcModel), ParameterSetName = "Id")]
        public async Task<IActionResult> Remove(uint id, string ip)
        {
            // The model is taken from CurrentModel rather than from an argument, so the route
            // values are copied onto it by hand.
            var procModel = (RemovePubItemIPFilterProcModel)CurrentModel;
            procModel.IP = ip;
            procModel.Id = id;
            // Records ip and id as the supplied parameters, using the method argument names. The
            // gateway Remove does not make this call.
            procModel.SetBoundParameters(new List<string>() { nameof(ip), nameof(id) });
            // No model argument is passed, because the fields set above live on the object
            // CurrentModel returned.
            var res = await ProcessRequest<BaseSetPubItemFilterProc>();
            // Success is 204 with an empty body.
            return StatusCode(StatusCodes.Status204NoContent);
            
        }
    }
}
