/*
 * Declares add, list and remove actions for theme entries of assignment criteria on the relative
 * route Criteria/Themes, placed under the Route of the deriving controller. POST binds an
 * AddCriteriaThemeProcModel body, and DELETE binds a RemoveCriteriaThemeProcModel body. Each
 * action reads siteId from the query. IgnoreApi keeps this abstract type out of API explorer
 * output.
 */
using Common;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using RASAdminEngine.Core;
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
    public abstract class CriteriaThemeDefObjController : RASBaseController
    {
        public CriteriaThemeDefObjController(IHeaderService headerService) : base(headerService)
        {
        }

        [HttpPost("Criteria/Themes")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddCriteriaThemeProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void AddCriteriaTheme([InputModel] AddCriteriaThemeProcModel procModel, [BindFromQuery("")] uint siteId)
        {

        }

        /// <summary>
        /// This GET documents a plain List of uint values, not entry objects, so a response carries
        /// only numbers, such as [1, 4].
        /// </summary>
        [HttpGet("Criteria/Themes")]
        [ProducesResponseType(200, Type = typeof(List<uint>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCriteriaThemeProcModel), typeof(GetCriteriaThemeProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetCriteriaTheme([BindFromQuery("")] uint siteId)
        {

        }

        [HttpDelete("Criteria/Themes")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveCriteriaThemeProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void RemoveCriteriaTheme([InputModel] RemoveCriteriaThemeProcModel procModel, [BindFromQuery("")] uint siteId)
        {

        }
    }
}
