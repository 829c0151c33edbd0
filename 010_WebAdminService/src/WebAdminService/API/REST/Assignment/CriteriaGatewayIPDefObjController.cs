/*
 * Declares add, list and remove actions for gateway IP entries of assignment criteria on the
 * relative route Criteria/GatewayIPs. The prefix comes from whichever controller derives from this
 * abstract class. POST binds an AddCriteriaGatewayIPProcModel body and declares 201 or 409. GET
 * documents a List of GatewayCriteriaEntry. DELETE binds a RemoveCriteriaGatewayIPProcModel body
 * and declares 204. Each action also takes siteId from the query string. IgnoreApi hides this type
 * from API explorer descriptions.
 */
using Common;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using System.Collections.Generic;
using WebAdminService.API.REST;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.Helpers;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.Assignment
{
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class CriteriaGatewayIPDefObjController : RASBaseController
    {
        public CriteriaGatewayIPDefObjController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// All three actions pass RASParameterSetDefaults.Default with both ForceParameterSetName
        /// and ReuseParameterSetName set, so they give RASOperation the same parameter set
        /// argument.
        /// </summary>
        [HttpPost("Criteria/GatewayIPs")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddCriteriaGatewayIPProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void AddCriteriaGatewayIP([InputModel] AddCriteriaGatewayIPProcModel procModel, [BindFromQuery("")] uint siteId)
        {

        }

        [HttpGet("Criteria/GatewayIPs")]
        [ProducesResponseType(200, Type = typeof(List<GatewayCriteriaEntry>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCriteriaGatewayIPProcModel), typeof(GetCriteriaGatewayIPProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetCriteriaGatewayIP([BindFromQuery("")] uint siteId)
        {

        }

        [HttpDelete("Criteria/GatewayIPs")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveCriteriaGatewayIPProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void RemoveCriteriaGatewayIP([InputModel] RemoveCriteriaGatewayIPProcModel procModel, [BindFromQuery("")] uint siteId)
        {

        }
    }
}
