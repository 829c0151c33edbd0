using Microsoft.AspNetCore.Mvc;

using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// No Route is declared here, so "{id}/LicenseKey" is relative to whatever prefix a derived
    /// controller supplies.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class TemplateLicenseController : RASBaseController
    {
        /// <summary>
        /// Add, get and remove share the route "{id}/LicenseKey" and are told apart by POST, GET
        /// and DELETE. The id is a uint, so a negative or non-numeric id cannot bind. Every action
        /// has an empty body, and its RASOperation attribute names the process with "Id" as the
        /// key.
        /// </summary>
        public TemplateLicenseController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Adds a license key to a Template.
        /// </summary>
        /// <response code="201">An empty object if successful</response>
        /// <response code="401">Specified PSCredential may be incorrect</response>
        /// <response code="404">The Template could not be found.</response>
        [HttpPost("{id}/LicenseKey")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RASAdminEngine.Processes.TemplateProc.AddTemplateLicenseKeyProc), "Id")]
        public void AddLicenseKey([InputModel] RASAdminEngine.Processes.TemplateProc.AddTemplateLicenseKeyProcModel procModel, uint id)
        {
        }

        /// <summary>
        /// Gets information about the template license status.
        /// </summary>
        /// <response code="200">Operation was successful</response>
        /// <response code="401">Specified PSCredential may be incorrect</response>
        /// <response code="404">The Template or VDIHost could not be found.</response>
        [HttpGet("{id}/LicenseKey")]
        [ProducesResponseType(typeof(RASAdminEngine.Core.OutputModels.Template.TemplateLicense), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RASAdminEngine.Processes.TemplateProc.GetTemplateLicenseKeyProcModel), typeof(RASAdminEngine.Processes.TemplateProc.GetTemplateLicenseKeyProc), "Id")]
        public void GetLicenseKey(uint id)
        {
        }

        /// <summary>
        /// Removes a license key from a template
        /// </summary>
        /// <response code="204">An empty object if successful</response>
        /// <response code="401">Specified PSCredential may be incorrect</response>
        /// <response code="404">The Template could not be found.</response>
        [HttpDelete("{id}/LicenseKey")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RASAdminEngine.Processes.TemplateProc.RemoveTemplateLicenseKeyProc), "Id")]
        public void RemoveLicenseKey([InputModel] RASAdminEngine.Processes.TemplateProc.RemoveTemplateLicenseKeyProcModel procModel, uint id)
        {
        }
    }
}
