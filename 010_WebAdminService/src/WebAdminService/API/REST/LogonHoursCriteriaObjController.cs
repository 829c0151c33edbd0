/*
 * Serves reading and replacing the whole criteria set of one logon hours object, under the same
 * api/LogonHours path that the per-type criteria controllers use. The action bodies are empty;
 * each route is tied by its RASOperation attribute to a criteria process type and the "Id"
 * parameter set, with CriteriaObjType.LogonHours attached at class level.
 */
using Microsoft.AspNetCore.Mvc;

using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;

using WebAdminService.API.REST.Assignment;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// The literal route plus the "{id}/Criteria" templates give, for id 3, GET and PUT on
    /// api/LogonHours/3/Criteria; only the update sets ForceParameterSetName and
    /// ReuseParameterSetName on its RASOperation.
    /// </summary>
    [ApiController]
    [Route("api/LogonHours")]
    [BindFromController<CriteriaObjType>(CriteriaObjType.LogonHours)]
    [RASGroupController("2-Site settings/Logon Hours/Criteria", "0-Basic Operations")]
    [ApiExplorerSettings(IgnoreApi = false)]
    public class LogonHoursCriteriaObjController : RASBaseController
    {
        /// <param name="headerService">Header services</param>
        public LogonHoursCriteriaObjController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Returns a logon hours with criteria.
        /// </summary>
        /// <param name="id" example="0">Id of logon hours object.</param>
        [HttpGet("{id}/Criteria")]
        [ProducesResponseType(200, Type = typeof(LogonHours))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCriteriaProcModel), typeof(GetCriteriaProc), "Id")]
        public void GetCriteria(uint id)
        {
        }

        /// <summary>
        /// Updates logon hours object criteria
        /// </summary>
        /// <param name="id" example="0">Id of logon hours object.</param>
        [HttpPut("{id}/Criteria")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetCriteriaProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void UpdateCriteria([InputModel] SetLogonHoursCriteriaProcModel procModel, uint id)
        {
        }
    }
}
