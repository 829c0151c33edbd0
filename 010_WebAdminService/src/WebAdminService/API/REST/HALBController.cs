/*
 * Exposes HALB virtual-server settings as REST endpoints under api/HALB: lookup by name and site,
 * lookup by id, create, update and remove. Most actions have empty bodies, so their effect rests
 * on the RASOperation attribute, which pairs a process type (and for reads and removal a model
 * type) with the parameter that selects the operation. The two GET actions share GetHALBProc and
 * GetHALBProcModel and differ only in naming Name or Id. Creation runs NewHALBProc through the
 * base class's ProcessRequest, then maps the result to 201 or 409 and links the new item to the
 * GetHALBById route.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.HALBProc;
using System.Diagnostics.CodeAnalysis;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// The [controller] token becomes the class name without its Controller suffix, giving
    /// api/HALB. HALBDevicesController and HALBStatusController spell that prefix out literally, so
    /// all three share one URL space. A literal segment outranks a parameter in ASP.NET Core
    /// routing, so GET api/HALB/status reaches GetHALBStatusByName rather than GetHALBById.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("0-Infrastructure/HALBs", "0-Basic Operations")]
    [ApiController]
    [SuppressMessage("ApiDesign", "RS0016:Add public types and members to the declared API")]
    public class HALBController : RASBaseController
    {
        /// <summary>
        /// The header service is only handed on to RASBaseController; the class keeps no state of
        /// its own.
        /// </summary>
        public HALBController(IHeaderService headerService) : 
            base(headerService)
        {
        }

        // GET: HALB/?name={Name}
        [RASOperation(typeof(GetHALBProcModel), typeof(GetHALBProc), nameof(GetHALBProcModel.Name))]
        [ProducesResponseType(typeof(HALBSettings[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [HttpGet]
        public void GetHALBByName([BindFromQuery] string Name, [BindFromQuery] uint SiteId)
        { }

        // GET: HALB/{id}
        [ProducesResponseType(typeof(HALBSettings), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetHALBProcModel), typeof(GetHALBProc), nameof(GetHALBProcModel.Id))]
        [HttpGet("{id}", Name = "GetHALBById")]
        public void GetHALBById(uint id)
        { }

        // POST: HALB/
        [ProducesResponseType(typeof(HALBSettings), StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status409Conflict)]
        [RASOperation(typeof(NewHALBProc), RASDefaultParameterName.AllParameterSets, OverrideExecuteProcess = false)]
        [HttpPost]
        public async Task<IActionResult> CreateHALBVirtualServer([InputModel] NewHALBProcModel procModel,
                                                                 [BindFromQuery] bool? noInstall)
        {
            // The explicit cast throws if the process returns a non-null object that is not
            // HALBSettings. A null result stays null and is handled just below.
            HALBSettings? res = (HALBSettings?)await ProcessRequest<NewHALBProc>(procModel).
                                                               ConfigureAwait(true);

            // A null result from the process is answered with 409 Conflict instead of a created
            // resource.
            if (res == null)
                return Conflict();

            // nameof(GetHALBById) yields the string GetHALBById, which matches the Name given to
            // the id route, so the Location header is built from that template. Route-value keys
            // match case-insensitively, so the anonymous member Id fills {id}. For example, a
            // created item with Id 7 answers 201 with a Location ending in api/HALB/7 and the
            // settings as the body.
            return CreatedAtRoute(nameof(GetHALBById), new { res.Id }, res);
        }

        // PUT: HALB/{id}
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetHALBProc), nameof(SetHALBProcModel.Id))]
        [HttpPut("{id}")]
        public void UpdateHALBVirtualServerById([InputModel] SetHALBProcModel procModel,
                                                uint id)
        { }

        // DELETE: HALB/{id}
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RemoveHALBProcModel), typeof(RemoveHALBProc), nameof(RemoveHALBProcModel.Id))]
        [HttpDelete("{id}")]
        public void RemoveHALBVirtualServerById(uint id, [BindFromQuery] bool? noUnInstall)
        { }
    }
}
