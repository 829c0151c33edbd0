/*
 * Exposes list, get, create, update and delete for Windows device groups, and the [controller]
 * token resolves the route to api/WinDeviceGroup. Each action body is empty and is defined by a
 * RASOperation attribute that names a proc model or a process. Where a parameter set is named, it
 * follows the value that identifies the group: Name for the list and Id for the single-group
 * calls.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.WinDeviceGroup;
using RASAdminEngine.Processes.WinDeviceGroupProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [ApiController]
    [RASGroupController("2-Site settings/Windows Device Groups", "0-Basic Operations")]
    public class WinDeviceGroupController : RASBaseController
    {
        public WinDeviceGroupController(IHeaderService headerService) : base(headerService)
        {
        }

        [HttpGet]
        [ProducesResponseType(typeof(WinDeviceGroup[]), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetWinDeviceGroupProcModel), typeof(GetWinDeviceGroupProc), "Name")]
        public void Get([BindFromQuery("")] uint siteId, [BindFromQuery("")] string? Name)
        {
        }

        [HttpGet("{id}")]
        [ProducesResponseType(typeof(WinDeviceGroup), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetWinDeviceGroupProcModel), typeof(GetWinDeviceGroupProc), "Id")]
        public void GetById(uint id)
        {
        }

        /// <summary>
        /// Create is the only action in this controller declared to return 201 with the created
        /// WinDeviceGroup. Its RASOperation names no parameter set.
        /// </summary>
        [HttpPost]
        [ProducesResponseType(typeof(WinDeviceGroup), 201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(NewWinDeviceGroupProc))]
        public void Create([InputModel] NewWinDeviceGroupProcModel procModel)
        {
        }

        [HttpPut("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetWinDeviceGroupProc), "Id")]
        public void Set([InputModel] SetWinDeviceGroupProcModel procModel, uint id)
        {
        }

        [HttpDelete("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveWinDeviceGroupProcModel), typeof(RemoveWinDeviceGroupProc), "Id", ForceParameterSetName =true,ReuseParameterSetName = true)]
        public void Remove(uint id)
        {
        }
    }
}
