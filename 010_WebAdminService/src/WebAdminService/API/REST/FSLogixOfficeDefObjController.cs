using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.UserProfile.FSLogix;
using RASAdminEngine.Processes.FSLogixProc;
using RASAdminEngine.Processes.SessionProc;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Base controller for FSLogix Office Container resources; not advertised in Swagger.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    [BindFromController(true, "OfficeContainer")]
    public abstract class FSLogixOfficeDefObjController : RASBaseController
    {
        /// <summary>
        /// This base follows the General base's layout. It is abstract, and its templates under
        /// "FSLogix/OfficeContainer" join any route prefix a derived controller declares.
        /// </summary>
        public FSLogixOfficeDefObjController(IHeaderService headerService) : base(headerService)
        {
        }

        #region ===== Client Actions =====
        #region Main Properties
        /// <summary>
        /// Gets the FSLogix Office Container configuration
        /// </summary>
        /// <remarks>
        /// Retrieves FSLogix Office Container settings.
        /// </remarks>
        /// <response code="200">Office Container retrieved successfully</response>
        /// <response code="401">Authentication failed</response>
        /// <response code="404">Office Container not found</response>
        [HttpGet("FSLogix/OfficeContainer")]
        [ProducesResponseType(200, Type = typeof(OfficeContainerSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixProcModel), typeof(GetFSLogixProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetOffice([BindFromQuery] UInt32 siteId)
        {
        }

        /// <summary>
        /// Updates the FSLogix Office Container configuration
        /// </summary>
        /// <remarks>
        /// Modifies FSLogix Office Container settings.
        /// </remarks>
        /// <response code="204">Office Container updated successfully</response>
        /// <response code="401">Authentication failed</response>
        /// <response code="404">Office Container not found</response>
        [HttpPut("FSLogix/OfficeContainer")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetFSLogixProc), "Default-Office", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void UpdateOffice([InputModel] SetFSLogixOfficeProcModel procModel, [BindFromQuery] UInt32 siteId)
        {
        }
        #endregion
        #region User Inclusion
        /// <summary>
        /// Adds a user/group inclusion to the Office Container
        /// </summary>
        /// <remarks>
        /// Includes user or group in Office Container.
        /// </remarks>
        /// <response code="201">User/group inclusion added successfully</response>
        /// <response code="401">Authentication failed</response>
        /// <response code="404">Office Container not found</response>
        /// <response code="409">User/group already included</response>
        [HttpPost("FSLogix/OfficeContainer/UserInclusion")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddFSLogixUserProc), "Default-Office", ForceParameterSetName = true, ReuseParameterSetName = true)] 
        [RASGroupOperation("User Inclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Inclusion)]
        public void AddOfficeUserInclusion([InputModel] AddFSLogixUserProcModel procModel, [BindFromQuery] UInt32 siteId)
        {
            // Note that procModel.Type is overridden at the binding phase
        }

        /// <summary>
        /// Retrieves the list of user/group inclusions for the Office Container
        /// </summary>
        /// <remarks>
        /// Gets user inclusion list as a collection.
        /// </remarks>
        /// <response code="200">User inclusion list retrieved successfully</response>
        /// <response code="401">Authentication failed</response>
        /// <response code="404">Office Container not found</response>
        [HttpGet("FSLogix/OfficeContainer/UserInclusion")]
        [ProducesResponseType(200, Type = typeof(List<UserFilter>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixUserProcModel), typeof(GetFSLogixUserProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Inclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Inclusion)]
        public void GetOfficeUserInclusion([BindFromQuery] UInt32 siteId)
        {
            // Note that procModel.Type is overridden at the binding phase
        }

        /// <summary>
        /// Removes a user/group inclusion from the Office Container
        /// </summary>
        /// <remarks>
        /// Excludes user or group from Office Container.
        /// </remarks>
        /// <response code="204">User/group inclusion removed successfully</response>
        /// <response code="401">Authentication failed</response>
        /// <response code="404">Office Container not found or user/group not found</response>
        [HttpDelete("FSLogix/OfficeContainer/UserInclusion")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveFSLogixUserProc), "Default-Office", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Inclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Inclusion)]
        public void RemoveOfficeUserInclusion([InputModel] RemoveFSLogixUserProcModel procModel, [BindFromQuery] UInt32 siteId)
        {
            // Note that procModel.Type is overridden at the binding phase
        }
        #endregion
        #region User Exclusion
        /// <summary>
        /// Adds a user/group exclusion to the Office Container
        /// </summary>
        /// <remarks>
        /// Excludes user or group from Office Container.
        /// </remarks>
        /// <response code="201">User/group exclusion added successfully</response>
        /// <response code="401">Authentication failed</response>
        /// <response code="404">Office Container not found</response>
        /// <response code="409">User/group already excluded</response>
        [HttpPost("FSLogix/OfficeContainer/UserExclusion")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddFSLogixUserProc), "Default-Office", ForceParameterSetName = true, ReuseParameterSetName = true)] 
        [RASGroupOperation("User Exclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Exclusion)]
        public void AddOfficeUserExclusion([InputModel] AddFSLogixUserProcModel procModel, [BindFromQuery] UInt32 siteId)
        {
            // Note that procModel.Type is overridden at the binding phase
        }

        /// <summary>
        /// Retrieves the list of user/group exclusions for the Office Container
        /// </summary>
        /// <remarks>
        /// Gets user exclusion list as a collection.
        /// </remarks>
        /// <response code="200">User exclusion list retrieved successfully</response>
        /// <response code="401">Authentication failed</response>
        /// <response code="404">Office Container not found</response>
        [HttpGet("FSLogix/OfficeContainer/UserExclusion")]
        [ProducesResponseType(200, Type = typeof(List<UserFilter>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixUserProcModel), typeof(GetFSLogixUserProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Exclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Exclusion)]
        public void GetOfficeUserExclusion([BindFromQuery] UInt32 siteId)
        {
            // Note that procModel.Type is overridden at the binding phase
        }

        /// <summary>
        /// Removes a user/group exclusion from the Office Container
        /// </summary>
        /// <remarks>
        /// Removes user or group from exclusion list.
        /// </remarks>
        /// <response code="204">User/group exclusion removed successfully</response>
        /// <response code="401">Authentication failed</response>
        /// <response code="404">Office Container not found or user/group not found</response>
        [HttpDelete("FSLogix/OfficeContainer/UserExclusion")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveFSLogixUserProc), "Default-Office", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Exclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Exclusion)]
        public void RemoveOfficeUserExclusion([InputModel] RemoveFSLogixUserProcModel procModel, [BindFromQuery] UInt32 siteId)
        {
            // Note that procModel.Type is overridden at the binding phase
        }
        #endregion
        #region CCD Locations
        /// <summary>
        /// Adds a CCD location to the Office Container
        /// </summary>
        /// <remarks>
        /// Adds CCD location.
        /// </remarks>
        /// <response code="201">CCD location added successfully</response>
        /// <response code="401">Authentication failed</response>
        /// <response code="404">Office Container not found</response>
        /// <response code="409">CCD location already exists</response>
        [HttpPost("FSLogix/OfficeContainer/CCDLocations")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddFSLogixCCDLocationProc), "Default-Office", ForceParameterSetName = true, ReuseParameterSetName = true)] 
        [RASGroupOperation("CCD Locations")]
        public void AddOfficeCCDLocation([InputModel] AddFSLogixCCDLocationProcModel procModel, [BindFromQuery] UInt32 siteId)
        {
        }

        /// <summary>
        /// Retrieves the list of CCD locations for the Office Container
        /// </summary>
        /// <remarks>
        /// Gets CCD location list as a collection.
        /// </remarks>
        /// <response code="200">CCD location list retrieved successfully</response>
        /// <response code="401">Authentication failed</response>
        /// <response code="404">Office Container not found</response>
        [HttpGet("FSLogix/OfficeContainer/CCDLocations")]
        [ProducesResponseType(200, Type = typeof(List<string>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixCCDLocationProcModel), typeof(GetFSLogixCCDLocationProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("CCD Locations")]
        public void GetOfficeCCDLocation([BindFromQuery] UInt32 siteId)
        {
        }

        /// <summary>
        /// Removes a CCD location from the Office Container
        /// </summary>
        /// <remarks>
        /// Removes CCD location.
        /// </remarks>
        /// <response code="204">CCD location removed successfully</response>
        /// <response code="401">Authentication failed</response>
        /// <response code="404">Office Container not found or CCD location not found</response>
        [HttpDelete("FSLogix/OfficeContainer/CCDLocations")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveFSLogixCCDLocationProc), "Default-Office", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("CCD Locations")]
        public void RemoveOfficeCCDLocation([InputModel] RemoveFSLogixCCDLocationProcModel procModel, [BindFromQuery] UInt32 siteId)
        {
        }
        #endregion
        #region VHD Locations
        /// <summary>
        /// Adds a VHD location to the Office Container
        /// </summary>
        /// <remarks>
        /// Adds VHD location.
        /// </remarks>
        /// <response code="201">VHD location added successfully</response>
        /// <response code="401">Authentication failed</response>
        /// <response code="404">Office Container not found</response>
        /// <response code="409">VHD location already exists</response>
        [HttpPost("FSLogix/OfficeContainer/VHDLocations")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddFSLogixVHDLocationProc), "Default-Office", ForceParameterSetName = true, ReuseParameterSetName = true)] 
        [RASGroupOperation("VHD Locations")]
        public void AddOfficeVHDLocation([InputModel] AddFSLogixVHDLocationProcModel procModel, [BindFromQuery] UInt32 siteId)
        {
        }

        /// <summary>
        /// Retrieves the list of VHD locations for the Office Container
        /// </summary>
        /// <remarks>
        /// Gets VHD location list as a collection.
        /// </remarks>
        /// <response code="200">VHD location list retrieved successfully</response>
        /// <response code="401">Authentication failed</response>
        /// <response code="404">Office Container not found</response>
        [HttpGet("FSLogix/OfficeContainer/VHDLocations")]
        [ProducesResponseType(200, Type = typeof(List<string>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixVHDLocationProcModel), typeof(GetFSLogixVHDLocationProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("VHD Locations")]
        public void GetOfficeVHDLocation([BindFromQuery] UInt32 siteId)
        {
        }

        /// <summary>
        /// Removes a VHD location from the Office Container
        /// </summary>
        /// <remarks>
        /// Removes VHD location.
        /// </remarks>
        /// <response code="204">VHD location removed successfully</response>
        /// <response code="401">Authentication failed</response>
        /// <response code="404">Office Container not found or VHD location not found</response>
        [HttpDelete("FSLogix/OfficeContainer/VHDLocations")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveFSLogixVHDLocationProc), "Default-Office", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("VHD Locations")]
        public void RemoveOfficeVHDLocation([InputModel] RemoveFSLogixVHDLocationProcModel procModel, [BindFromQuery] UInt32 siteId)
        {
        }
        #endregion
        #endregion
    }
}
