/*
 * Declares the add, list and remove HTTP actions for the device criteria of an object addressed by
 * id. Every action body is empty, so each route is described only by its attributes, with
 * RASOperation naming the process type behind it. The class is abstract and its route templates
 * are relative, so a derived controller supplies the header service and any route prefix that sits
 * before "{id}".
 */
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.Assignment
{
    /// <summary>
    /// IgnoreApi keeps this class's actions out of the API explorer's descriptions.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class CriteriaDeviceObjController : RASBaseController
    {
        /// <summary>
        /// Passes the header service straight to RASBaseController; the class keeps no state of its
        /// own.
        /// </summary>
        public CriteriaDeviceObjController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// The request body arrives through the InputModel parameter, and 409 is declared only on
        /// this add route.
        /// </summary>
        [HttpPost("{id}/Criteria/Devices")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddCriteriaDeviceProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void AddCriteriaDevice([InputModel] AddCriteriaDeviceProcModel procModel, uint id) { }

        /// <summary>
        /// There is no input parameter here, so GetCriteriaDeviceProcModel is passed to
        /// RASOperation as its first argument instead.
        /// </summary>
        [HttpGet("{id}/Criteria/Devices")]
        [ProducesResponseType(200, Type = typeof(List<ClientDeviceCriteriaEntry>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCriteriaDeviceProcModel), typeof(GetCriteriaDeviceProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetCriteriaDevice(uint id) { }

        /// <summary>
        /// Delete also reads a body model, and reports 204 with no content.
        /// </summary>
        [HttpDelete("{id}/Criteria/Devices")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveCriteriaDeviceProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void RemoveCriteriaDevice([InputModel] RemoveCriteriaDeviceProcModel procModel, uint id) { }
    }
}
