using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASAdminEngine.Core.OutputModels.UserProfile.FSLogix;
using RASAdminEngine.Processes.FSLogixProc;
using RASAdminEngine.Processes.SessionProc;
using System;
using System.ComponentModel.DataAnnotations;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Base controller for FSLogix General Settings; not advertised in Swagger.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    [BindFromController(true, "GeneralSettings")]
    public abstract class FSLogixGeneralDefObjController : RASBaseController
    {
        /// <summary>
        /// This class is abstract and declares no route or [ApiController] of its own. Its action
        /// templates, such as "FSLogix/General", combine with whatever route prefix a derived
        /// controller declares.
        /// </summary>
        public FSLogixGeneralDefObjController(IHeaderService headerService) : base(headerService)
        {
        }

        #region ===== Client Actions =====
        #region Main Properties
        /// <summary>
        /// Gets the FSLogix General Settings configuration
        /// </summary>
        /// <remarks>
        /// Retrieves FSLogix general settings.
        /// </remarks>
        /// <response code="200">General settings retrieved successfully</response>
        /// <response code="401">Authentication failed</response>
        /// <response code="404">General settings not found</response>
        [HttpGet("FSLogix/General")]
        [ProducesResponseType(200, Type = typeof(FSLogixGeneralSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixProcModel), typeof(GetFSLogixProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetGeneral([BindFromQuery] UInt32 siteId)
        {
        }

        /// <summary>
        /// Updates the FSLogix General Settings configuration
        /// </summary>
        /// <remarks>
        /// Modifies FSLogix general settings.
        /// </remarks>
        /// <response code="204">General settings updated successfully</response>
        /// <response code="401">Authentication failed</response>
        /// <response code="404">General settings not found</response>
        [HttpPut("FSLogix/General")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetFSLogixProc), "Default-General", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void UpdateGeneral([InputModel] SetFSLogixGeneralSettingsProcModel procModel, [BindFromQuery] UInt32 siteId)
        {
        }
        #endregion
        #endregion
    }
}
