/*
 * Manages published AVD desktops under api/PubItems, mirroring the AVD application endpoints with
 * Desktops in place of Apps in each route. Create and update read their models through InputModel
 * and pass only their process type. Remove and both lookups have no InputModel parameter; they
 * name the shared PubItemRemoveProcModel or PubItemGetProcModel ahead of a desktop-specific
 * process. Behaviour lives entirely in the attributes, since every body is empty.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PubDesktopProc;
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
    [RASGroupControllerAttribute("3-Publishing/Desktops", "AVD")]
    [ApiController]
    public class PubAVDDesktopController : RASBaseController
    {
        public PubAVDDesktopController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Create takes no id from the route and documents either 201 with the new PubAVDDesktop or
        /// 409.
        /// </summary>
        [HttpPost("Desktops/AVD")]
        [ProducesResponseType(201, Type = typeof(PubAVDDesktop))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewPubAVDDesktopProc))]
        public void Create([InputModel]NewPubAVDDesktopProcModel procModel)
        {
        }

        /// <summary>
        /// Set combines its InputModel with the route id, which RASOperation knows as Id.
        /// </summary>
        [HttpPut("{id}/Desktops/AVD")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetPubAVDDesktopProc), "Id")]
        public void Set([InputModel]SetPubAVDDesktopProcModel procModel, uint id)
        {
        }

        /// <summary>
        /// Remove takes only the route id and relies on the shared PubItemRemoveProcModel for its
        /// model type.
        /// </summary>
        [HttpDelete("{id}/Desktops/AVD")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(PubItemRemoveProcModel),typeof(RemovePubAVDDesktopProc), "Id")]
        public void Remove(uint id)
        {
        }

        [HttpGet("{id}/Desktops/AVD")]
        [ProducesResponseType(200, Type = typeof(PubAVDDesktop))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(PubItemGetProcModel),typeof(GetPubAVDDesktopProc), "Id")]
        public void Get(uint id) //returns PubAVDDesktop
        {
        }

        /// <summary>
        /// This lookup selects by SiteId and Name from the query instead of by the route id, and
        /// passes Name to RASOperation.
        /// </summary>
        [HttpGet("Desktops/AVD")]
        [ProducesResponseType(200, Type = typeof(PubAVDDesktop))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(PubItemGetProcModel),typeof(GetPubAVDDesktopProc), "Name")]
        public void GetBySite([BindFromQuery]uint SiteId, [BindFromQuery]string Name) //returns PubAVDDesktop
        {
        }



    }
}
