using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.RDSProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// RD Session Host -> Host Pool -> RDSHostPoolController
    /// </summary>
    [Route("api/RDS/HostPool")]
    [RASGroupController("0-Infrastructure/RD Session Hosts/3-Host Pool", "0-Basic Operations")]
    [ApiController]
    public class RDSHostPoolController
        : RASBaseController
    {
        public RDSHostPoolController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Get RDS Host Pool entities by PRIMARY/UNIQUE NAME and SITE ID
        /// </summary>
        /// <remarks>Rfe.: RDSPS-4</remarks>
        /// <param name="SiteId">ID for the SITE, is an unique identifier and automatically provided to the client upon request for the catalog page.</param>
        /// <param name="Name">RDS Host Pool PRIMARY/UNIQUE NAME that use any alphabetic letters (A-z), special characters like @ # $ % & [ ] ! ? - ; , . + / \ = ( ) { } ', string format doesn't support '*' and ''', TGUID object type (8-4-4-4-12), or number for Catalog ID</param>
        /// <response code="200">Returns one or more RDS Host Pool entities</response>
        [HttpGet]
        [ProducesResponseType(typeof(RDSHostPool[]), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetRDSHostPoolProcModel), typeof(GetRDSHostPoolProc), "Name")]
        public void GetBySite([BindFromQuery] uint SiteId, [BindFromQuery] string Name)
        {
        }

        /// <summary>
        /// Get an RDS Host Pool entity by RDS Host Pool ID
        /// </summary>
        /// <remarks>Rfe.: RDSPS-4</remarks>
        /// <param name="id">MUST inform a RDS Host Pool ID</param>
        /// <response code="200">Returns an RDS Host Pool entity</response>
        [HttpGet("{id}")]
        [ProducesResponseType(typeof(RDSHostPool), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetRDSHostPoolProcModel), typeof(GetRDSHostPoolProc), "Id")]
        public void Get(uint id)
        {
        }

        /// <summary>
        /// Create (add) a new RDS Host Pool entity
        /// </summary>
        /// <remarks>Rfe.: RDSPS-5</remarks>
        /// <param name="procModel">
        /// Must include the following parameters in the model:
        /// <list type="bullet">
        /// <item><term>SiteId</term><description>is provided from the web client that is connected with the respective SITE through the catalog</description></item>
        /// <item><term>Name</term><description>MUST inform an unique Name</description></item>
        /// <item><term>PoolType</term><description>MUST inform a type for the RDS Host Pool</description></item>
        /// <item><term>LoadBalancing</term><description>MUST inform Load Balancing</description></item>
        /// <item><term>MaxSessions</term><description>MUST inform an amount (number) of Max Sessions </description></item>
        /// <item><term>status</term><description>MUST inform the desired status</description></item>
        /// </list>
        /// </param>
        /// <response code="201">Returns the newly created item</response>
        [HttpPost]
        [ProducesResponseType(typeof(RDSHostPool), 201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewRDSHostPoolProc), "__AllParameterSets")]
        public void Create([InputModel] NewRDSHostPoolProcModel procModel)
        {
        }

        /// <summary>
        /// Update/modify an RDS Host Pool entity
        /// </summary>
        /// <remarks>
        /// Rfe.: RDSPS-6
        /// Remember, it's not a REPLACE
        /// So, in the body you must specify only the properties you want to change!
        /// </remarks>
        /// <param name="procModel">
        /// Must include the following parameters in the model:
        /// <list type="bullet">
        /// <item><term>SiteId</term><description>is provided from the web client that is connected with the respective SITE through the catalog</description></item>
        /// <item><term>id</term><description>MUST inform a RDS Host Pool ID</description></item>
        /// <item><term>...</term><description>THAT'S IT! Except if you also want to change the default name "value" for the respective object</description></item>
        /// </list>
        /// </param>
        /// <response code="204">The request was successfully completed but no content is returned</response>
        [HttpPut("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetRDSHostPoolProc), "Id", ForceParameterSetName = true)]
        public void Set([InputModel] SetRDSHostPoolProcModel procModel, uint id)
        {
        }

        /// <summary>
        /// Delete an RDS Host Pool entity
        /// </summary>
        /// <remarks>Rfe.: RDSPS-7</remarks>
        /// <param name="id">MUST inform a RDS Host Pool ID</param>
        /// <response code="204">The request was successfully completed but no content is returned</response>
        [HttpDelete("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveRDSHostPoolProcModel), typeof(RemoveRDSHostPoolProc), "Id")]
        public void Remove(uint id)
        {
        }

        /// <summary>
        /// Get all Session Host members from the informed RDS Host Pool
        /// </summary>
        /// <remarks>Rfe.: RDSPS-8</remarks>
        /// <param name="hostPoolId">RDS Host Pool ID</param>
        /// <response code="200">Indicates that the HTTP request yields a result</response>
        [HttpGet("{hostPoolId}/Members")]
        [ProducesResponseType(typeof(RDSHost[]), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetRDSHostPoolMemberProcModel), typeof(GetRDSHostPoolMemberProc), "Id", ForceParameterSetName = true)]
        [RASGroupOperation("Members")]
        public void GetAllMembers(uint hostPoolId)
        {
        }

        /// <summary>
        /// Move, between RDS Host Pools, a Session Host used as a member
        /// </summary>
        /// <remarks>Rfe.: RDSPS-9</remarks>
        /// <param name="procModel">
        /// Must include the following parameters in the model:
        /// <list type="bullet">
        /// <item><term>RDSId</term><description>MUST inform the Session Host ID you want to move</description></item>
        /// <item><term>destHostPoolId</term><description>MUST inform the destination RDS Host Pool ID</description></item>
        /// <item><term>srcHostPoolId</term><description>MUST inform the origin RDS Host Pool ID</description></item>
        /// <item><term>allowReassignment</term><description>MUST inform if allowing or not an re-assingment (boolean)</description></item>
        /// </list>
        /// </param>
        /// <param name="hostPoolId">
        /// Source RDS Host Pool ID, where the Session Host you want to move belongs.
        /// <para>This value overwrite the informed/default value for the model,</para>
        /// </param>
        /// <response code="204">The request was successfully completed but no content is returned</response>
        [HttpPut("{hostPoolId}/Members")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(MoveRDSHostPoolMemberProc), "HostPoolIDWithRDSId")]
        [RASGroupOperation("Members")]
        public void MoveMember([InputModel] MoveRDSHostPoolMemberProcModel procModel, uint hostPoolId)
        {
        }
    }
}
