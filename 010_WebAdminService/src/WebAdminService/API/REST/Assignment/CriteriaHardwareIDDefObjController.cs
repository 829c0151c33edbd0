/*
 * Declares add, list and remove actions for hardware ID entries of assignment criteria, all
 * answering on the relative route Criteria/HardwareIDs. That route sits under whatever Route the
 * deriving controller declares. The verb alone selects the action. POST adds from an
 * AddCriteriaHardwareIDProcModel body. GET documents a List of HardwareIDCriteriaEntry. DELETE
 * removes using a RemoveCriteriaHardwareIDProcModel body. Each also takes siteId from the query,
 * and IgnoreApi keeps the type out of API explorer output.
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
    public abstract class CriteriaHardwareIDDefObjController : RASBaseController
    {
        /// <summary>
        /// The constructor only forwards IHeaderService to RASBaseController. The class keeps no
        /// state of its own, so actions share nothing beyond the base.
        /// </summary>
        public CriteriaHardwareIDDefObjController(IHeaderService headerService) : base(headerService)
        {
        }

        [HttpPost("Criteria/HardwareIDs")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddCriteriaHardwareIDProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void AddCriteriaHardwareID([InputModel] AddCriteriaHardwareIDProcModel procModel, [BindFromQuery("")] uint siteId)
        {

        }

        [HttpGet("Criteria/HardwareIDs")]
        [ProducesResponseType(200, Type = typeof(List<HardwareIDCriteriaEntry>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCriteriaHardwareIDProcModel), typeof(GetCriteriaHardwareIDProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetCriteriaHardwareID([BindFromQuery("")] uint siteId)
        {

        }

        [HttpDelete("Criteria/HardwareIDs")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveCriteriaHardwareIDProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void RemoveCriteriaHardwareID([InputModel] RemoveCriteriaHardwareIDProcModel procModel, [BindFromQuery("")] uint siteId)
        {

        }
    }
}
