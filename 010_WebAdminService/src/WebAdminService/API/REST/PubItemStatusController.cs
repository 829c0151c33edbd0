/*
 * Reports the status of published items under api/PubItems, either filtered by query values or for
 * one item by its route id. Both endpoints have empty bodies and share the
 * GetPubItemStatusProcModel and GetPubItemStatusProc pair.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PublishingProc;
using System.Collections.Generic;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [RASGroupController("3-Publishing", "Status")]
    [ApiController]
    [Route("api/PubItems")]
    public class PubItemStatusController : RASBaseController
    {
        public PubItemStatusController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// SiteId is a required unsigned value while every other filter is nullable, so any filter
        /// left out of the query stays null. Source and State are bound through SignedEnumBinder
        /// instead of BindFromQuery.
        /// </summary>
        [HttpGet("status")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(List<PubItemStatus>))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetPubItemStatusProcModel), typeof(GetPubItemStatusProc))]
        public void Get([BindFromQuery("")] uint? Id, [BindFromQuery("")] uint SiteId, [SignedEnumBinder] RDSessionSource? Source, [BindFromQuery("")] string? SessionHostId, [BindFromQuery("")] string? SessionHostName, [SignedEnumBinder] SessionState? State, [BindFromQuery("")] string? User, [BindFromQuery("")] string? IP, [BindFromQuery("")] uint? ThemeId, [BindFromQuery("")] uint? GroupId, [BindFromQuery("")] uint? Session)
        {
        }

        /// <summary>
        /// Passes "Id" to RASOperation so the route id fills the model, and still declares a List
        /// of PubItemStatus as its 200 payload.
        /// </summary>
        [HttpGet("{id}/status")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(List<PubItemStatus>))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetPubItemStatusProcModel), typeof(GetPubItemStatusProc), "Id")]
        public void GetById(uint id)
        {
        }
    }
}
