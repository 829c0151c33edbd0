using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.AppPackageProc;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Controller for retrieve application packages
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class AppPackageAssignedDefController : RASBaseController
    {
        /// <summary>
        /// The class is abstract and has no Route attribute of its own, so its action templates
        /// ("AppPackageAssigned") are relative. The full path comes from each controller that
        /// derives from it, and the same four actions appear once under each of those routes.
        /// IgnoreApi hides these actions from API explorer listings. All four operations use the
        /// "Default" parameter set, with ForceParameterSetName and ReuseParameterSetName set, so a
        /// change to one should be made to all of them. The public constructor can in practice be
        /// reached only through derived classes, which must forward their header service.
        /// </summary>
        public AppPackageAssignedDefController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Retrieve AppV packages which are assigned to all users per default, if no siteID was used.
        /// <remarks>
        /// Required rights:
        /// * adminrights:AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="200">Request succeeded.</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpGet("AppPackageAssigned")]
        [ProducesResponseType(typeof(List<AppPackageAssigned>), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAppPackageAssignedProcModel), typeof(GetAppPackageAssignedProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetAppPackageAssigned([BindFromQuery] uint siteId)
        {
        }

        /// <summary>
        /// Set AppV packages which are assigned to all users per default, if no siteID was used.
        /// <remarks>
        /// Required rights:
        /// * adminrights:AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="204">Assigned packages are set successfully</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpPut("AppPackageAssigned")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetAppPackageAssignedProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void UpdateAppPackageAssigned([InputModel] SetAppPackageAssignedProcModel procModel, [BindFromQuery] uint siteId)
        {
        }

        /// <summary>
        /// Add an application package that should be assigned to all users per default, if no siteID was used
        /// <remarks>
        /// Required rights:
        /// * adminrights:AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="201">Object was created successfully.</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        /// <response code="409">Object already exists</response>
        [HttpPost("AppPackageAssigned")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddAppPackageAssignedProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void AddAssignedAppPackage([InputModel] AddAppPackageAssignedProcModel procModel, [BindFromQuery] uint siteId)
        {
        }


        /// <summary>
        /// Remove an application package that should be removed from default visibility, if no siteID was used.
        /// <remarks>
        /// Required rights:
        /// * adminrights:AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="204">Object was deleted successfully.</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpDelete("AppPackageAssigned")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveAppPackageAssignedProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void RemoveAppPackageAssigned(
            [InputModel] RemoveAppPackageAssignedProcModel procModel, [BindFromQuery] uint siteId)
        {
        }
    }
}
