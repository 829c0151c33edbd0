/*
 * Declares the read-only REST endpoint for a site's default multi-factor authentication settings
 * at api/MFADefaultSettings.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using WebAdminService.Helpers;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.API.REST.Core.Filters;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.MFA;
using RASAdminEngine.Processes.MFAProc;
using WebAdminService.API.REST.Core.DataTransferObjects.MFAVendor;

namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [RASGroupController("2-Site settings/Multi-factor Authentication/1-Default settings", "0-Basic Operations")]
    [ApiController]
    public class MFADefaultSettingsController : RASBaseController
    {
        public MFADefaultSettingsController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// The action body is empty, so the endpoint is described only by its attributes.
        /// RASOperation names GetMFADefaultSettingsProcModel, GetMFADefaultSettingsProc and
        /// parameter set __AllParameterSets, and SiteId is bound from the query through
        /// BindFromQuery. A 200 response is documented as MFADefaultSiteSettings.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(MFADefaultSiteSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetMFADefaultSettingsProcModel), typeof(GetMFADefaultSettingsProc), "__AllParameterSets")]
        public void GetBySite([BindFromQuery] uint SiteId)
        {
        }
    }
}
