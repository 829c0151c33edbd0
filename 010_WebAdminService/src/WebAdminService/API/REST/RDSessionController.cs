/*
 * Lists the RD sessions of one site as a list of RDSession, with query filters on source, server,
 * state, user, IP, theme and group. The action body is empty; GetRDSessionProc, named in
 * RASOperation with its model, carries the operation.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core;
using RASAdminEngine.Processes.RDSessionProc;
using System;
using System.Collections.Generic;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [RASGroupController("5-Session", "RD Sessions")]
    [ApiController]
    public class RDSessionController : RASBaseController
    {
        public RDSessionController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// SiteId is the only non-nullable number. Source and State use SignedEnumBinder rather
        /// than BindFromQuery, and their nullable types, like those of ServerId, ThemeId and
        /// GroupId, let each of them be null.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(typeof(List<RDSession>), 200),
        ProducesResponseType(401),
        ProducesResponseType(404)]
        [RASOperation(typeof(GetRDSessionProcModel), typeof(GetRDSessionProc))]
        public void Get(
            [BindFromQuery] UInt32 SiteId,
            [SignedEnumBinder] RDSessionSource? Source,
            [BindFromQuery] UInt32? ServerId, [BindFromQuery] string Server,
            [SignedEnumBinder] SessionState? State,
            [BindFromQuery] string User, [BindFromQuery] string IP,
            [BindFromQuery] UInt32? ThemeId, [BindFromQuery] UInt32? GroupId)
        {
        }
    }
}
