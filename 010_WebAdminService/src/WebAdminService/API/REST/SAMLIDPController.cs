using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SAMLIDPProc;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// The route resolves to api/SAMLIDP. GetBySite is keyed by the Name query value, and Get, Set
    /// and Remove by the route id. Duplicate uses a compound key: nameof(InvokeSAMLIDPProcModel.Id)
    /// + "-" + nameof(Duplicate) gives "Id-Duplicate".
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    [RASGroupController("0-Infrastructure", "SAML IDPs")]
    public class SAMLIDPController : RASBaseController
    {
        /// <summary>
        /// Create and Set name only the proc type and take their input from the body model; Set
        /// also takes id from the route. Duplicate answers 201 with a SAMLIDP, like Create.
        /// Renaming the Duplicate method changes its operation key. The literal "Duplicate" in
        /// BindFromController does not change with it.
        /// </summary>
        public SAMLIDPController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Get SAMLIDP
        /// </summary>
        /// <param name="SiteId"></param>
        /// <param name="Name"></param>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(SAMLIDP[]))]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // SAMLIDP does not exist
        [RASOperation(typeof(GetSAMLIDPProcModel), typeof(GetSAMLIDPProc), nameof(Name))]
        public void GetBySite([BindFromQuery] uint SiteId, [BindFromQuery] string Name) { }

        /// <summary>
        /// Get SAMLIDP
        /// </summary>
        /// <param name="id"></param>
        [HttpGet("{id}")]
        [ProducesResponseType(200, Type = typeof(SAMLIDP))]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // SAMLIDP does not exist
        [RASOperation(typeof(GetSAMLIDPProcModel), typeof(GetSAMLIDPProc), nameof(GetSAMLIDPProcModel.Id))]
        public void Get(uint id) { }

        /// <summary>
        /// New SAMLIDP
        /// </summary>
        /// <param name="procModel"></param>
        [HttpPost]
        [ProducesResponseType(201, Type = typeof(SAMLIDP))]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(409)]    // SAMLIDP already exists
        [RASOperation(typeof(NewSAMLIDPProc))]
        public void Create([InputModel] NewSAMLIDPProcModel procModel) { }

        /// <summary>
        /// Set SAMLIDP
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="id"></param>
        [HttpPut("{id}")]
        [ProducesResponseType(204)]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // SAMLIDP does not exist or on site not available
        [RASOperation(typeof(SetSAMLIDPProc), nameof(SetSAMLIDPProcModel.Id))]
        public void Set([InputModel] SetSAMLIDPProcModel procModel, uint id) { }

        /// <summary>
        /// Remove SAMLIDP
        /// </summary>
        /// <param name="id"></param>
        [HttpDelete("{id}")]
        [ProducesResponseType(204)]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // SAMLIDP does not exist
        [RASOperation(typeof(RemoveSAMLIDPProcModel), typeof(RemoveSAMLIDPProc), nameof(RemoveSAMLIDPProcModel.Id))]
        public void Remove(uint id) { }

        /// <summary>
        /// Duplicate SAMLIDP
        /// </summary>
        /// <param name="id"></param>
        [BindFromController(true, "Duplicate")]
        [HttpPost("{id}/Duplicate")]
        [ProducesResponseType(201, Type = typeof(SAMLIDP))]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // SAMLIDP does not exist
        [RASOperation(typeof(InvokeSAMLIDPProcModel), typeof(InvokeSAMLIDPProc), nameof(InvokeSAMLIDPProcModel.Id) + "-" + nameof(Duplicate))]
        public void Duplicate(uint id) { }
    }
}
