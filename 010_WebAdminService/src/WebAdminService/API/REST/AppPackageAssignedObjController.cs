/*
 * Base controller for the AppPackageAssigned sub-resource of an object identified by {id}, with
 * get, replace, add and remove actions whose empty bodies leave all behavior to each RASOperation
 * attribute. Being abstract and carrying no Route attribute, it is not routed by itself; its
 * relative templates combine with the route of a deriving controller. ApiExplorerSettings keeps
 * this class out of the API description. All four actions use the "Id" parameter set with
 * ForceParameterSetName and ReuseParameterSetName set to true.
 */
using Microsoft.AspNetCore.Mvc;

using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.AppPackageProc;
using System;
using System.Collections.Generic;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;

namespace WebAdminService.API.REST
{
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class AppPackageAssignedObjController : RASBaseController
    {
        public AppPackageAssignedObjController(WebAdminService.API.REST.Core.Interfaces.IHeaderService headerService)
            : base(headerService)
        {
        }

        #region Get AppPackageAssigned
        /// <summary>
        /// Only this action names a model type in its RASOperation. The three write actions name
        /// just the process and instead take an [InputModel] parameter of the matching model type,
        /// alongside the route id.
        /// </summary>
        [HttpGet("{id}/AppPackageAssigned")]
        [ProducesResponseType(200, Type = typeof(List<AppPackageAssigned>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAppPackageAssignedProcModel), typeof(GetAppPackageAssignedProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetAppPackageAssigned(uint id)
        {

        }

        #endregion

        #region Update AppPackageAssigned
        [HttpPut("{id}/AppPackageAssigned")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetAppPackageAssignedProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void UpdateAppPackageAssigned([InputModel] SetAppPackageAssignedProcModel procModel, uint id) { }

        #endregion

        #region Add AppPackage assignment
        [HttpPost("{id}/AppPackageAssigned")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddAppPackageAssignedProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void AddAssignedAppPackage([InputModel] AddAppPackageAssignedProcModel procModel, uint id) { }
        #endregion

        #region Remove AppPackage assignment

        [HttpDelete("{id}/AppPackageAssigned")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveAppPackageAssignedProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void RemoveAppPackageAssigned([InputModel] RemoveAppPackageAssignedProcModel procModel, uint id) { }
        #endregion
    }
}
