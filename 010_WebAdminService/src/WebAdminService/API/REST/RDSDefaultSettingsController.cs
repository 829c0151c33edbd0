/*
 * Reads and writes the RD Session Host default settings of one site, chosen by SiteId from the
 * query string. Both action bodies are empty, and the work of each is declared through
 * RASOperation, which names its process types.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.RDSProc;
using System;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [RASGroupController("0-Infrastructure/RD Session Hosts/1-Default settings", "0-Basic Operations")]
    [ApiController]
    public class RDSDefaultSettingsController : RASBaseController
    {
        public RDSDefaultSettingsController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// GET api/RDSDefaultSettings?SiteId=n names both a model and a process type and declares
        /// an RDSDefaultSiteSettings body on 200, or 401 or 404.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(typeof(RDSDefaultSiteSettings), 200),
        ProducesResponseType(401),
        ProducesResponseType(404)]
        [RASOperation(typeof(GetRDSDefaultSettingsProcModel), typeof(GetRDSDefaultSettingsProc))]
        public void GetBySite([BindFromQuery] UInt32 SiteId)
        {
        }


        /// <summary>
        /// RASOperation names only the process type here, because the model arrives in the
        /// InputModel parameter; success is a 204 with no body.
        /// </summary>
        [HttpPut]
        [ProducesResponseType(204),
        ProducesResponseType(401),
        ProducesResponseType(404)]
        [RASOperation(typeof(SetRDSDefaultSettingsProc))]
        public void Set([InputModel] SetRDSDefaultSettingsProcModel procModel, [BindFromQuery] UInt32 SiteId)
        {
        }
    }
}
