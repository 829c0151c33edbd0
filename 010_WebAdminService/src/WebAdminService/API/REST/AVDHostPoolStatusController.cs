/*
 * Exposes read-only status of AVD host pools under api/AVD/HostPool. Both actions pair
 * GetAVDHostPoolStatusProcModel with GetAVDHostPoolStatusProc and differ only in the parameter set
 * they name and in where their inputs come from.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes.AVDProc.AVDHostPoolProc;
using System;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/AVD/HostPool")]
    [RASGroupController("0-Infrastructure/AVD/Host Pool", "Status")]
    [ApiController]
    public class AVDHostPoolStatusController : RASBaseController
    {
        public AVDHostPoolStatusController(IHeaderService headerService) 
            : base(headerService)
        {
        }

        /// <summary>
        /// Uses the "Name" parameter set and takes SiteId and Name from the query string. It
        /// documents an array result, unlike the single-object Get by route id below.
        /// </summary>
        [HttpGet("status")]
        [ProducesResponseType(typeof(AVDHostPoolStatus[]), 200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(GetAVDHostPoolStatusProcModel), typeof(GetAVDHostPoolStatusProc),"Name")]
        public void GetBySite([BindFromQuery("")] UInt32 SiteId, [BindFromQuery("")] String Name)
        { }

        /// <summary>
        /// Selects the "Id" parameter set, with id taken from the route segment, and documents a
        /// single AVDHostPoolStatus.
        /// </summary>
        [HttpGet("{id}/status")]
        [ProducesResponseType(typeof(AVDHostPoolStatus), 200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(GetAVDHostPoolStatusProcModel), typeof(GetAVDHostPoolStatusProc), "Id")]
        public void Get(UInt32 id)
        { }
    }
}
