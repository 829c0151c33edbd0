using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Provides access to MFA Criteria (object) operations.
    /// </summary>
    [Route("api/MFA")]
    [RASGroupController("2-Site settings/Multi-factor Authentication/Criteria", "0-Basic Operations")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<CriteriaObjType>(CriteriaObjType.MFA, "")]
    public class MFACriteriaObjController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of criteria API.
        /// </summary>
        /// <param name="headerService">	
        /// An implementation of IHeaderService that provides access to the header service instance.	
        /// </param>	
        public MFACriteriaObjController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Gets a specific Mfa criteria object.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 25.1 and later.
        /// </remarks>
        /// <param name="id">
        /// Id of the MFA profile to query its criteria information.
        /// </param>
        /// <response code="200">
        /// The MFA Criteria object is return in the body.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to remove the resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>
        [HttpGet("{id}/Criteria")]
        [ProducesResponseType(200, Type = typeof(MFACriteria))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCriteriaProcModel), typeof(GetCriteriaProc), "Id")]
        public void GetCriteria(uint id) { }


        /// <summary>
        /// Updates the Mfa Criteria object.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 25.0 and later.
        /// </remarks>
        /// <param name="id">
        /// Id of the MFA profile to update its criteria information.
        /// </param>
        /// <param name="procModel">The update to be applied to the criteria. If "UpdateComparators" is not true, the update will override the existing value.
        /// </param>
        /// <response code="204">
        /// No content if successful.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to remove the resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>
        [HttpPut("{id}/Criteria")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetCriteriaProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void UpdateCriteria([InputModel] SetMFACriteriaProcModel procModel, uint id) { }

    }
}
