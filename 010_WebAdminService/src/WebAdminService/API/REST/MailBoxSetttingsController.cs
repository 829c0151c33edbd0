/*
 * Exposes the farm-wide mailbox settings as three routes: read them, replace them, and send a test
 * email with them. Each action has an empty body and returns void; its RASOperation attribute
 * pairs it with a settings process type and the "__AllParameterSets" set, and the PUT and POST
 * take their input through an [InputModel] procModel.
 */
using Microsoft.AspNetCore.Mvc;

using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SettingsProc;

using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// The [controller] token is taken from the class name less its Controller suffix, so the
    /// routes are api/MailboxSettings and api/MailboxSettings/Test whatever the file is called;
    /// renaming the class moves them.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("1-Farm settings", "Mailbox")]
    [ApiController]
    public class MailboxSettingsController : RASBaseController
    {
        /// <param name="headerService">Header services</param>
        public MailboxSettingsController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Returns email settings 
        /// </summary>
        [HttpGet()]
        [ProducesResponseType(200, Type = typeof(RASMailboxSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetMailboxSettingsProcModel), typeof(GetMailboxSettingsProc), "__AllParameterSets")]
        public void GetBySite()
        {
        }

        /// <summary>
        /// Set email settings 
        /// </summary> 
        [HttpPut()]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetMailboxSettingsProc), "__AllParameterSets")]
        public void SetMailBoxSettings([InputModel] SetMailboxSettingsProcModel procModel)
        {
        }

        /// <summary>
        /// Sends a test email message using the configured email settings 
        /// </summary> 
        [HttpPost("Test")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(SendTestEmailProc), "__AllParameterSets")]
        public void SendTestEmail([InputModel] SendTestEmailProcModel procModel)
        {
        }
    }
}
