/*
 * Declares only read and update actions for operating system settings of assignment criteria on
 * the relative route Criteria/OSes. It has no add or remove. GET documents a single
 * AllowedOperatingSystems object. PUT binds a SetCriteriaOSProcModel body and declares 204. Both
 * read siteId from the query, the deriving controller supplies the route prefix, and IgnoreApi
 * hides the type from API explorer output.
 */
using Common;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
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
    public abstract class CriteriaOSDefObjController : RASBaseController
    {
        public CriteriaOSDefObjController(IHeaderService headerService) : base(headerService)
        {
        }


        [HttpGet("Criteria/OSes")]
        [ProducesResponseType(200, Type = typeof(AllowedOperatingSystems))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCriteriaOSProcModel), typeof(GetCriteriaOSProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetCriteriaOS([BindFromQuery("")] uint siteId)
        {

        }

        /// <summary>
        /// The update is a PUT on the same path as the GET, so the verb alone selects which
        /// RASOperation applies.
        /// </summary>
        [HttpPut("Criteria/OSes")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetCriteriaOSProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void SetCriteriaOS([InputModel] SetCriteriaOSProcModel procModel, [BindFromQuery("")] uint siteId)
        {

        }
    }
}
