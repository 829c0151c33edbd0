/*
 * Manages published AVD applications under api/PubItems: create, update, remove and two kinds of
 * lookup. Create and update read their models through InputModel and pass only the process type to
 * RASOperation. Remove and the lookups have no InputModel parameter; they name the shared
 * PubItemRemoveProcModel or PubItemGetProcModel ahead of an AVD-specific process. Every body is
 * empty, so routes and attributes define each action.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PubAppProc;
using RASAdminEngine.Processes.PublishingProc;

using System;

using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/PubItems")]
    [RASGroupControllerAttribute("3-Publishing/Applications", "AVD")]
    [ApiController]
    public class PubAVDAppController : RASBaseController
    {
        public PubAVDAppController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Create has no id in the route and documents either 201 with the new PubAVDApp or 409.
        /// </summary>
        [HttpPost("Apps/AVD")]
        [ProducesResponseType(201, Type = typeof(PubAVDApp))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewPubAVDAppProc))]
        public void Create([InputModel]NewPubAVDAppProcModel procModel)
        {
        }

        /// <summary>
        /// Set pairs its InputModel with the route id, which is named Id to RASOperation.
        /// </summary>
        [HttpPut("{id}/Apps/AVD")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetPubAVDAppProc), "Id")]
        public void Set([InputModel]SetPubAVDAppProcModel procModel, uint id)
        {
        }

        [HttpDelete("{id}/Apps/AVD")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(PubItemRemoveProcModel),typeof(RemovePubAVDAppProc), "Id")]
        public void Remove(uint id)
        {
        }

        /// <summary>
        /// Both lookups run GetPubAVDAppProc; this one selects by the route id, and the one below
        /// selects by the query values SiteId and Name.
        /// </summary>
        [HttpGet("{id}/Apps/AVD")]
        [ProducesResponseType(200, Type = typeof(PubAVDApp))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(PubItemGetProcModel),typeof(GetPubAVDAppProc), "Id")]
        public void Get(uint id) //returns PubAVDApp
        {
        }

        /// <summary>
        /// The lookup by name passes Name to RASOperation and documents a single PubAVDApp for 200.
        /// </summary>
        [HttpGet("Apps/AVD")]
        [ProducesResponseType(200, Type = typeof(PubAVDApp))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(PubItemGetProcModel),typeof(GetPubAVDAppProc), "Name")]
        public void GetBySite([BindFromQuery]uint SiteId, [BindFromQuery]string Name) //returns PubAVDApp
        {
        }



    }
}
