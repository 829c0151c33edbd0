using System.Net.Mime;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.ADIntegrationSettingsProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Receives requests for ADIntegration settings information
    /// </summary>
    [Route("api/[controller]"), ApiController]
    [RASGroupController("2-Site settings", "AD Integration")]
    public class ADIntegrationSettingsController : RASBaseController
    {
        /// <summary>
        /// Every action body here is empty: the RASOperation attribute on each one names the model
        /// and process types for its route. Query values are bound by name through BindFromQuery.
        /// The two validate routes share InvokeADIntegrationSettingsProc and differ only by input
        /// model and by the "Validate" or "ValidateAWS" parameter set. That set is both forced and
        /// reused, and BindFromController passes true under the same name. Both routes also take
        /// enrollmentServerId as well as siteId.
        /// </summary>
        public ADIntegrationSettingsController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// GET api/v1.0/{culture}/ADIntegrationSettings/?siteId=1234
        /// <para>Returns an ADIntegrationSettings object response for the specified site id</para>
        /// </summary>
        [ProducesResponseType(200, Type = typeof(ADIntegrationSettings))]
        [ProducesResponseType(401)]  //Unauthorized
        [ProducesResponseType(404)]   //AD Is not Linked to the SiteId
        [RASOperation(typeof(GetADIntegrationSettingsProcModel), typeof(GetADIntegrationSettingsProc))]
        [HttpGet]
        public void Get([BindFromQuery("")] uint siteId)
        { }

        /// <summary>
        /// Put api/v1.0/{culture}/ADIntegrationSettings/?siteId=1234
        /// Set AD Integration Settings information for specified siteId
        /// </summary>
        [RASOperation(typeof(SetADIntegrationSettingsProc))]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]  //Unauthorized
        [ProducesResponseType(404)]  //AD Integration Settings for Specified siteId Not Found
        [HttpPut]
        public void Update([InputModel]SetADIntegrationSettingsProcModel procModel, [BindFromQuery("")] uint siteId)
        { }

        /// <summary>
        /// POST api/v1.0/{culture}/ADIntegrationSettings/Validate?siteId=1234
        /// <para>Returns an ADIntegrationSettings object response for the specified site id</para>
        /// </summary>
        [ProducesResponseType(200, Type = typeof(ADIntegrationSettings))]
        [ProducesResponseType(401)]  //Unauthorized
        [ProducesResponseType(404)]   //AD Is not Linked to the SiteId
        [RASOperation(typeof(InvokeADIntegrationSettingsProc), "Validate", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [HttpPost("Validate")]
        [BindFromController(true, "Validate")]
        public void ValidateADIntegrationSettings([InputModel] InvokeADIntegrationSettingsProcModel procModel,
            [BindFromQuery("")] uint enrollmentServerId, [BindFromQuery("")] uint siteId)
        { }

        /// <summary>
        /// POST api/v1.0/{culture}/ADIntegrationSettings/ValidateAWS?siteId=1234
        /// <para>Returns an ADIntegrationSettings object response for the specified site id if validate successful</para>
        /// </summary>
        [ProducesResponseType(200, Type = typeof(ADIntegrationSettings))]
        [ProducesResponseType(401)]  //Unauthorized
        [ProducesResponseType(404)]   //AD Is not Linked to the SiteId
        [RASOperation(typeof(InvokeADIntegrationSettingsProc), "ValidateAWS", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [HttpPost("ValidateAWS")]
        [BindFromController(true, "ValidateAWS")]
        public void ValidateAWSADIntegrationSettings([InputModel] InvokeValidateAWSADIntegrationSettingsProcModel procModel,
            [BindFromQuery("")] uint enrollmentServerId, [BindFromQuery("")] uint siteId)
        { }
    }
}
