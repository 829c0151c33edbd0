using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.AdminAccountProc;
using RASAdminEngine.Processes.CustomPermissionProc;
using RASAdminEngine.Processes.PowerPermissionProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// The route is built from the class name, with "Controller" dropped, so every endpoint here
    /// sits under api/AdminAccount. For example, MoveToGroup with id 5 and groupId 2 is reached at
    /// api/AdminAccount/5/MoveToGroup/2. Renaming the class changes every URL clients call.
    /// ApiController requires attribute routing and returns 400 on its own when model binding
    /// fails, before any action runs. All action bodies are empty, so what each endpoint does comes
    /// only from its attributes. Some RASOperation attributes name a parameter with nameof, while
    /// others use string literals such as "Id", "Name" or "__AllParameterSets". A rename keeps only
    /// the nameof forms in step, so each literal has to be checked by hand. The
    /// ProducesResponseType list of each action should match its response doc tags, because both
    /// describe the same status codes.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("1-Farm settings", "Administrators")]
    [ApiController]
    public class AdminAccountController : RASBaseController
    {
        /// <summary>
        /// This class holds no state of its own. The header service is only passed on to
        /// RASBaseController, so any new dependency would have to be added here and forwarded.
        /// Routing, binding and the operation attributes all work through that base type, not
        /// through this constructor.
        /// </summary>
        public AdminAccountController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Retrieves administrative accounts.
        /// adminrights
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="200">List of objects</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpGet]
        [ProducesResponseType(typeof(AdminAccount[]), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAdminAccountProcModel), typeof(GetAdminAccountProc), nameof(Name))]
        public void Get([BindFromQuery] string? Name)
        {
        }

        /// <summary>
        /// Get an administrative account
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="200">Object found</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpGet("{id}")]
        [ProducesResponseType(typeof(AdminAccount), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAdminAccountProcModel), typeof(GetAdminAccountProc), "Id")]
        public void GetById(uint id)
        {
        }

        /// <summary>
        /// Create an administrative Account.
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="201">Account created</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="409">Conflict</response>
        [HttpPost]
        [ProducesResponseType(typeof(AdminAccount), 201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewAdminAccountProc), "Name")]
        public void Create([InputModel] NewAdminAccountProcModel procModel)
        {
        }

        /// <summary>
        /// Setting the administrative properties
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="204">Admin account updated</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpPut("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetAdminAccountProc), "Id")]
        public void Set([InputModel] SetAdminAccountProcModel procModel, uint id)
        {
        }

        /// <summary>
        /// Remove an administrative account
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="204">Account removed</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpDelete("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveAdminAccountProcModel), typeof(RemoveAdminAccountProc), "Id")]
        public void Remove([BindFromQuery] bool? forceDelete, uint id)
        {
        }

        /// <summary>
        /// Assigns the administrator account to an administrative group
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="204">Account moved to specified group</response>
        /// <response code="401">Unauthorized</response>
        [HttpPut("{id}/MoveToGroup/{groupId}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(MoveAdminToGroupProcModel), typeof(MoveAdminToGroupProc), "__AllParameterSets")]
        public void MoveToGroup(uint id, uint groupId, [BindFromQuery] bool? keepGroupPermissions)
        {
        }

        /// <summary>
        /// Get Agent Elements List Permission
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="200">Permission List</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpGet("{adminId}/CustomPermission")]
        [ProducesResponseType(typeof(CustomPermission), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCustomPermissionProcModel), typeof(GetCustomPermissionProc), "__AllParameterSets")]
        [RASGroupOperation("Custom Permissions")]
        public void GetCustomPerm(uint adminId)
        {
        }

        /// <summary>
        /// Setting Agent Elements Permission
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="204">Custom permissions were set</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpPut("{adminId}/CustomPermission")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetCustomPermissionProc), "Id")]
        [RASGroupOperation("Custom Permissions")]
        public void SetCustomPerm([InputModel] SetCustomPermissionProcModel procModel, uint adminId, [BindFromQuery] uint siteId)
        {
        }

        /// <summary>
        /// Get Agent Power Permission
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="200">Permission List</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpGet("{adminId}/PowerPermission")]
        [ProducesResponseType(typeof(RASPowerPermission), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetPowerPermissionProcModel), typeof(GetPowerPermissionProc), "__AllParameterSets")]
        [RASGroupOperation("Power Permissions")]
        public void GetPowerPerm(uint adminId)
        {
        }

        /// <summary>
        /// Setting Agent Power Permission
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="204">Administrator power permissions successfully updated</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpPut("{adminId}/PowerPermission")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetPowerPermissionProc), "Id")]
        [RASGroupOperation("Power Permissions")]
        public void SetPowerPerm([InputModel] SetPowerPermissionProcModel procModel, uint adminId)
        {
        }
    }
}
