using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.TunnelingPolicyProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Every action in this controller has an empty body and is described only by its RASOperation
    /// attribute, which gives the model type, the process type and a parameter set name. Get and
    /// GetById use the same model and process and differ only by that name, "Name" or "Id". Create
    /// and Set give no model type in the attribute and take an [InputModel] parameter instead.
    /// Remove is the only action that sets ForceParameterSetName and ReuseParameterSetName. Keep
    /// each name in step with the parameter sets the matching process defines.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [RASGroupController("0-Infrastructure/Tunneling Policies", "0-Basic Operations")]
    public class TunnelingPolicyController : RASBaseController
    {
        /// <summary>
        /// Only hands the header service to RASBaseController; this class keeps no state of its
        /// own.
        /// </summary>
        public TunnelingPolicyController(WebAdminService.API.REST.Core.Interfaces.IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Gets the Tunneling Policy(s) configured for a 
        /// </summary>
        /// <param name="siteId"></param>
        /// <param name="ip"></param>
        /// <returns>
        /// See <a href="#/v4/_ModelDocumentation/TunnelingPolicy">obj.TunnelingPolicy</a>
        /// </returns>
        /// <response code="200">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Id of the user must match an existing role
        /// </response>
        [ProducesResponseType(typeof(TunnelingPolicy[]), 200), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpGet]
        [RASOperation(typeof(GetTunnelingPolicyProcModel), typeof(GetTunnelingPolicyProc), "Name")]
        public void Get([BindFromQuery("")] uint siteId, [BindFromQuery("")] string ip) { }

        /// <summary>
        /// Gets a Tunneling Policy
        /// </summary>
        /// <param name="id"></param>
        /// <returns>
        /// See <a href="#/v4/_ModelDocumentation/TunnelingPolicy">obj.TunnelingPolicy</a>
        /// </returns>
        /// <response code="200">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Id of the user must match an existing Tunneling Policy
        /// </response>
        [ProducesResponseType(typeof(TunnelingPolicy), 200), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpGet("{id}")]
        [RASOperation(typeof(GetTunnelingPolicyProcModel), typeof(GetTunnelingPolicyProc), "Id")]
        public void GetById(uint id) { }

        /// <summary>
        /// Creates a new Tunneling Policy 
        /// </summary>
        /// <returns>
        /// The newly created Tunneling Policy
        /// </returns>
        /// <response code="201">
        /// Returns the newly created Tunneling Policy
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// User not found
        /// </response>
        /// <remarks>
        /// Sample request:
        /// POST /api/TunnelingPolicy
        /// {
        ///   "Name: "TunnelingPolicyName",
        ///   "IP: "255.255.255.255",
        ///   "SiteId: "1"
        /// }
        /// </remarks>
        [ProducesResponseType(typeof(TunnelingPolicy), 201), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpPost]
        [RASOperation(typeof(NewTunnelingPolicyProc), "__AllParameterSets")]
        public void Create([InputModel] NewTunnelingPolicyProcModel procModel) { }

        /// <summary>
        /// Updates an existing Tunneling Policy
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="id"></param>
        /// <returns>
        /// </returns>
        /// <response code="204">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Id does not match an existing IP List
        /// </response>
        ///  <remarks>
        /// Sample request:
        /// PUT /api/TunnelingPolicy/{id}
        /// {
        ///   "SiteId": "1",
        ///   "Name": "MyTunnelingPolicy"
        /// },
        /// Sample with optional parameters:
        /// PUT /api/TunnelingPolicy/{id}
        /// {
        ///   "SiteId": "1",
        ///   "Name" : "MyUpdatedTunnelingPolicy",
        ///   "IP": "255.255.255.255",
        ///   "Action": "Allow|Deny|Disable"
        /// },
        /// </remarks>
        [ProducesResponseType(204), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpPut("{id}")]
        [RASOperation(typeof(SetTunnelingPolicyProc), "Id")]
        public void Set([InputModel] SetTunnelingPolicyProcModel procModel, uint id) { }

        /// <summary>
        /// Removes an existing Tunneling Policy
        /// </summary>
        /// <param name="id"></param>
        /// <returns>
        /// </returns>
        /// <response code="204">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Id does not match an existing IP List
        /// </response>
        [ProducesResponseType(204), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpDelete("{id}")]
        [RASOperation(typeof(RemoveTunnelingPolicyProcModel), typeof(RemoveTunnelingPolicyProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void Remove(uint id) { }
    }
}
