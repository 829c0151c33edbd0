using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.ConnectionProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Controller representing the Authentication setting.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("2-Site settings/Connection and Authentication", "Authentications")]
    [ApiController]
    public class ConnectionAuthenticationController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionAuthenticationController"/> class.
        /// </summary>
        /// <param name="headerService">A header service to extract settings.</param>
        public ConnectionAuthenticationController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Returns Connection Authentication settings of the specific site.
        /// </summary>
        /// <param name="SiteId">Site Id.</param>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(RASAuthSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAuthSettingsProcModel), typeof(GetAuthSettingsProc), "__AllParameterSets")]
        public void GetBySite([BindFromQuery] uint SiteId)
        {
        }

        /// <summary>
        /// Set Connection Authentication settings of the specific site.
        /// </summary>
        /// <param name="SiteId">Site Id.</param>
        /// <param name="procModel">Connection Authentication settings.</param>
        [HttpPut]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetAuthSettingsProc), "__AllParameterSets")]
        public void Set([InputModel] SetAuthSettingsProcModel procModel, [BindFromQuery] uint SiteId)
        {
        }

        /// <summary>
        /// Returns the site trusted domains.
        /// </summary>
        /// <param name="SiteId">Site Id.</param>
        [HttpGet("TrustedDomain")]
        [ProducesResponseType(200, Type = typeof(List<string>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetTrustedDomainProcModel), typeof(GetTrustedDomainProc), "__AllParameterSets")]
        public void GetTrustedDomain([BindFromQuery] uint SiteId)
        {
        }
    }
}
