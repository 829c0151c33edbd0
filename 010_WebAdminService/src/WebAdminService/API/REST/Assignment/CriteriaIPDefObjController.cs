/*
 * Declares add, list and remove actions for IP entries of assignment criteria on the relative
 * route Criteria/IPs, placed under the Route of the deriving controller. POST binds an
 * AddCriteriaIPProcModel body, and DELETE binds a RemoveCriteriaIPProcModel body. Each action also
 * reads siteId from the query. IgnoreApi keeps this abstract type out of API explorer output.
 */
using Common;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using WebAdminService.API.REST;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.Helpers;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.Assignment
{
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class CriteriaIPDefObjController : RASBaseController
    {
        public CriteriaIPDefObjController(IHeaderService headerService) : base(headerService)
        {
        }

        [HttpPost("Criteria/IPs")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddCriteriaIPProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void AddCriteriaIP([InputModel] AddCriteriaIPProcModel procModel, [BindFromQuery("")] uint siteId)
        {

        }

        /// <summary>
        /// Unlike the device, gateway and hardware ID lists, this GET documents a single
        /// AllowedIPsCriteria object rather than a List of entries, so clients must read one object
        /// here.
        /// </summary>
        [HttpGet("Criteria/IPs")]
        [ProducesResponseType(200, Type = typeof(AllowedIPsCriteria))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCriteriaIPProcModel), typeof(GetCriteriaIPProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetCriteriaIP([BindFromQuery("")] uint siteId)
        {

        }

        [HttpDelete("Criteria/IPs")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveCriteriaIPProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void RemoveCriteriaIP([InputModel] RemoveCriteriaIPProcModel procModel, [BindFromQuery("")] uint siteId)
        {

        }
    }
}
