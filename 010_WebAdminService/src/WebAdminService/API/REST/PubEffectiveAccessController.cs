/*
 * Returns effective access for publishing as a uint array at GET api/PubEffectiveAccess. It runs
 * GetPubEffectiveAccessProc with a model read through InputModel and siteId taken from the query
 * string.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using RASAdminEngine.Processes.PublishingProc;

using System;

using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [RASGroupControllerAttribute("3-Publishing", "Effective Access")]
    [Route("api/[controller]")]
    [ApiController]
    public class PubEffectiveAccessController : RASBaseController
    {
        public PubEffectiveAccessController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// This GET action reads its model through InputModel, and RASOperation receives only the
        /// process type with no property name.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(uint[]))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetPubEffectiveAccessProc))]
        public void Get([InputModel]GetPubEffectiveAccessProcModel procModel, [BindFromQuery]uint siteId)
        {
        }



    }
}
