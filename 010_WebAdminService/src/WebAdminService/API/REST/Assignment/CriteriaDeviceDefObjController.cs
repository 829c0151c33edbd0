/*
 * Declares add, list and remove actions for device entries of assignment criteria, all on the
 * relative route Criteria/Devices. Because the class is abstract and has no Route of its own, the
 * full path comes from the controller that derives from it. The three actions share that path and
 * differ only in verb. POST takes an AddCriteriaDeviceProcModel body, GET documents a List of
 * ClientDeviceCriteriaEntry, and DELETE takes a RemoveCriteriaDeviceProcModel body. Each action
 * reads siteId from the query, and IgnoreApi keeps this type out of API explorer output.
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
    public abstract class CriteriaDeviceDefObjController : RASBaseController
    {
        public CriteriaDeviceDefObjController(IHeaderService headerService) : base(headerService)
        {
        }

        [HttpPost("Criteria/Devices")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddCriteriaDeviceProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void AddCriteriaDevice([InputModel] AddCriteriaDeviceProcModel procModel, [BindFromQuery("")] uint siteId)
        {

        }

        /// <summary>
        /// Unlike add and remove, which name only a process and bind their model from the body, the
        /// GET names both a model type and a process type in RASOperation.
        /// </summary>
        [HttpGet("Criteria/Devices")]
        [ProducesResponseType(200, Type = typeof(List<ClientDeviceCriteriaEntry>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCriteriaDeviceProcModel), typeof(GetCriteriaDeviceProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetCriteriaDevice([BindFromQuery("")] uint siteId)
        {

        }

        [HttpDelete("Criteria/Devices")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveCriteriaDeviceProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void RemoveCriteriaDevice([InputModel] RemoveCriteriaDeviceProcModel procModel, [BindFromQuery("")] uint siteId)
        {

        }
    }
}
