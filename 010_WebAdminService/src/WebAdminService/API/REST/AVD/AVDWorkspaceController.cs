/*
 * Exposes AVD workspace operations under api/AVD/Workspace: list, fetch by id, create, import an
 * existing workspace, update, remove and repair. Each action has an empty body. Its HTTP verb,
 * route, declared status codes and RASOperation attribute describe it. That attribute names a
 * process type, sometimes a model type, and a parameter set string. Several actions share one
 * process and differ only in that string.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes.AVDProc.AVDWorkspaceProc;
using RASAdminEngine.Processes.InvokeActionsProc;
using System;
using System.Collections.Generic;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.Helpers;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.AVD
{
    /// <summary>
    /// Action templates are appended to this prefix. For id 5, Get answers GET api/AVD/Workspace/5,
    /// and AddExisting answers POST api/AVD/Workspace/Existing.
    /// </summary>
    [Route("api/AVD/Workspace")]
    [RASGroupController("0-Infrastructure/AVD/Workspace", "0-Basic Operations")]
    [ApiController]
    public class AVDWorkspaceController : RASBaseController
    {
        public AVDWorkspaceController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// List and Get both name GetAVDWorkspaceProcModel and GetAVDWorkspaceProc. nameof yields
        /// "Name" here and "Id" on Get, and that string is the only difference between their
        /// RASOperation arguments.
        /// </summary>
        [HttpGet()]
        [ProducesResponseType(200, Type = typeof(AVDWorkspace[]))]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(GetAVDWorkspaceProcModel), typeof(GetAVDWorkspaceProc), nameof(GetAVDWorkspaceProcModel.Name))]
        public void List([BindFromQuery("")] string name, [BindFromQuery("")] uint siteId)
        {

        }

        [HttpGet("{id}")]
        [ProducesResponseType(200, Type = typeof(AVDWorkspace))]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(GetAVDWorkspaceProcModel), typeof(GetAVDWorkspaceProc), nameof(GetAVDWorkspaceProcModel.Id))]
        public void Get(uint id)
        {

        }

        [HttpPost()]
        [ProducesResponseType(201, Type = typeof(AVDWorkspace))]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(NewAVDWorkspaceProc), "Create", ForceParameterSetName = true)]
        public void Create([InputModel] NewAVDWorkspaceProcModel procModel)
        {

        }

        /// <summary>
        /// Uses the same NewAVDWorkspaceProc as Create. The parameter set "Import" instead of
        /// "Create" and the ImportAVDWorkspaceProcModel body are what separate this action from
        /// Create.
        /// </summary>
        [HttpPost("Existing")]
        [ProducesResponseType(201, Type = typeof(AVDWorkspace))]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(NewAVDWorkspaceProc), "Import", ForceParameterSetName = true)]
        public void AddExisting([InputModel] ImportAVDWorkspaceProcModel procModel)
        {

        }

        [HttpDelete("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(RemoveAVDWorkspaceProcModel), typeof(RemoveAVDWorkspaceProc), nameof(RemoveAVDWorkspaceProcModel.Id))]
        public void Remove(uint id)
        {

        }

        [HttpPut("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(SetAVDWorkspaceProc), nameof(SetAVDWorkspaceProcModel.Id), ForceParameterSetName = true)]
        public void Set([InputModel] SetAVDWorkspaceProcModel procModel, uint id)
        {

        }


        /// <summary>
        /// id comes from the route and siteId from the query. BindFromController fixes
        /// RepairObjType.AVDWorkspace in the attribute rather than reading it from the request, and
        /// the parameter set is the literal "__AllParameterSets".
        /// </summary>
        [HttpPost("{id}/Repair")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(InvokeRepairProcModel), typeof(InvokeRepairProc), "__AllParameterSets")]
        [BindFromController<RepairObjType>(RepairObjType.AVDWorkspace, "")]
        public void RepairAVDWorkspace(uint id, [BindFromQuery("")] uint siteId)
        {

        }
    }
}
