using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.UserProfile.FSLogix;
using RASAdminEngine.Processes.FSLogixProc;
using System.Collections.Generic;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    [BindFromController(true, "ProfileContainer")]
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class FSLogixProfileObjController : RASBaseController
    {
        #region Constructor and destructor.

        /// <summary>
        /// Holds no state of its own. The header service goes straight to RASBaseController, so
        /// each deriving controller must supply one through its own constructor. Because the class
        /// is abstract, this constructor only runs as part of building a deriving controller.
        /// </summary>
        public FSLogixProfileObjController(IHeaderService headerService) :
            base(headerService)
        {

        }

        #endregion

        #region Profile Methods

        /// <summary>
        /// Gets FSLogix settings for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="200">Returns FSLogix settings for profile</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile with an {ID} was not found</response>
        [RASOperation(typeof(GetFSLogixProcModel), typeof(GetFSLogixProc), "Id")]
        [HttpGet("{id}/FSLogix/ProfileContainer")]
        [ProducesResponseType(200, Type = typeof(ProfileContainerSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void GetProfile(uint id)
        {

        }

        /// <summary>
        /// Updates FSLogix settings for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="204">Returns no content</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile with an {ID} was not found</response>
        [RASOperation(typeof(SetFSLogixProc), "Id-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [HttpPut("{id}/FSLogix/ProfileContainer")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void UpdateProfile([InputModel] SetFSLogixProfileProcModel procModel, uint id)
        { }

        #region Folder Inclusion.

        /// <summary>
        /// Adds a folder inclusion for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="201">Returns created</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile with an {ID} was not found</response>
        /// <response code="409">A member already exists in Profile</response>
        [HttpPost("{id}/FSLogix/ProfileContainer/FolderInclusion")]
        [RASOperation(typeof(AddFSLogixFolderProc), "Id-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Folder Inclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.INCLUSION_FOLDER_LIST)]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        public void AddProfileFolderInclusion([InputModel] AddFSLogixFolderInclusionProcModel procModel, uint id)
        { }

        /// <summary>
        /// Gets a folder inclusion for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="200">Returns the folder inclusions</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile or folder with an {ID} was not found</response>
        [HttpGet("{id}/FSLogix/ProfileContainer/FolderInclusion")]
        [RASOperation(typeof(GetFSLogixFolderProcModel), typeof(GetFSLogixFolderProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Folder Inclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.INCLUSION_FOLDER_LIST)]
        [ProducesResponseType(200, Type = typeof(List<string>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void GetProfileFolderInclusion(uint id)
        { }

        /// <summary>
        /// Deletes a folder inclusion for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="204">Returns no content</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile or folder with an {ID} was not found</response>
        [HttpDelete("{id}/FSLogix/ProfileContainer/FolderInclusion")]
        [RASOperation(typeof(RemoveFSLogixFolderProc), "Id-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Folder Inclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.INCLUSION_FOLDER_LIST)]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void RemoveProfileFolderInclusion([InputModel] RemoveFSLogixFolderProcModel procModel, uint id)
        { }

        #endregion

        #region Folder Exclusion.

        /// <summary>
        /// Adds a folder exclusion for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="201">Returns created</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile with an {ID} was not found</response>
        /// <response code="409">A member already exists in Profile</response>
        [RASOperation(typeof(AddFSLogixFolderProc), "Id-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]        
        [RASGroupOperation("Folder Exclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.EXCLUSION_FOLDER_LIST)]
        [HttpPost("{id}/FSLogix/ProfileContainer/FolderExclusion")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        public void AddProfileFolderExclusion([InputModel] AddFSLogixFolderExclusionProcModel procModel, uint id)
        { }

        /// <summary>
        /// Gets a folder exclusion for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="200">Returns the folder exclusions</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile or folder with an {ID} was not found</response>
        [HttpGet("{id}/FSLogix/ProfileContainer/FolderExclusion")]
        [RASOperation(typeof(GetFSLogixFolderProcModel), typeof(GetFSLogixFolderProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]        
        [RASGroupOperation("Folder Exclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.EXCLUSION_FOLDER_LIST)]
        [ProducesResponseType(200, Type = typeof(List<string>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void GetProfileFolderExclusion(uint id)
        { }

        /// <summary>
        /// Sets a profile folder exclusion.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="201">Returns created</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile with an {ID} was not found</response>
        /// <response code="409">A member already exists in Profile</response>
        [HttpPut("{id}/FSLogix/ProfileContainer/FolderExclusion")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(SetFSLogixFolderExclusionProc), "Id-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Folder Exclusions")]
        public void SetProfileFolderExclusion([InputModel] SetFSLogixFolderExclusionProcModel procModel, uint id)
        { }

        /// <summary>
        /// Deletes a folder exclusion for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="204">Returns no content</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile or folder with an {ID} was not found</response>
        [HttpDelete("{id}/FSLogix/ProfileContainer/FolderExclusion")]
        [RASOperation(typeof(RemoveFSLogixFolderProc), "Id-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Folder Exclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.EXCLUSION_FOLDER_LIST)]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void RemoveProfileFolderExclusion([InputModel] RemoveFSLogixFolderProcModel procModel, uint id)
        { }

        #endregion

        #region User Inclusion.

        /// <summary>
        /// Adds a user inclusion for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="201">Returns created</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile with an {ID} was not found</response>
        /// <response code="409">A member already exists in Profile</response>
        [HttpPost("{id}/FSLogix/ProfileContainer/UserInclusion")]
        [RASOperation(typeof(AddFSLogixUserProc), "Id-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Inclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.INCLUSION_USER_LIST)]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        public void AddProfileUserInclusion([InputModel] AddFSLogixUserProcModel procModel, uint id)
        { }
        
        /// <summary>
        /// Gets a user inclusion for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="200">Returns the user inclusions</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile or user with an {ID} was not found</response>
        [HttpGet("{id}/FSLogix/ProfileContainer/UserInclusion")]
        [RASOperation(typeof(GetFSLogixUserProcModel), typeof(GetFSLogixUserProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Inclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.INCLUSION_USER_LIST)]
        [ProducesResponseType(200, Type = typeof(List<UserFilter>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void GetProfileUserInclusion(uint id)
        { }

        /// <summary>
        /// Deletes a user inclusion for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="204">Returns no content</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile or user with an {ID} was not found</response>
        [HttpDelete("{id}/FSLogix/ProfileContainer/UserInclusion")]
        [RASOperation(typeof(RemoveFSLogixUserProc), "Id-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Inclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.INCLUSION_USER_LIST)]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void RemoveProfileUserInclusion([InputModel] RemoveFSLogixUserProcModel procModel, uint id)
        { }

        #endregion

        #region User Exclusion.

        /// <summary>
        /// Adds a user exclusion for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="201">Returns created</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile with an {ID} was not found</response>
        /// <response code="409">A member already exists in Profile</response>
        [RASOperation(typeof(AddFSLogixUserProc), "Id-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Exclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.EXCLUSION_USER_LIST)]
        [HttpPost("{id}/FSLogix/ProfileContainer/UserExclusion")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        public void AddProfileUserExclusion([InputModel] AddFSLogixUserProcModel procModel, uint id)
        { }

        /// <summary>
        /// Gets a user exclusion for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="200">Returns the user exclusions</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile or user with an {ID} was not found</response>
        [HttpGet("{id}/FSLogix/ProfileContainer/UserExclusion")]
        [RASOperation(typeof(GetFSLogixUserProcModel), typeof(GetFSLogixUserProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]        
        [RASGroupOperation("User Exclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.EXCLUSION_USER_LIST)]
        [ProducesResponseType(200, Type = typeof(List<UserFilter>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void GetProfileUserExclusion(uint id)
        { }

        /// <summary>
        /// Deletes a user exclusion for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="204">Returns no content</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile or user with an {ID} was not found</response>
        [HttpDelete("{id}/FSLogix/ProfileContainer/UserExclusion")]
        [RASOperation(typeof(RemoveFSLogixUserProc), "Id-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Exclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.EXCLUSION_USER_LIST)]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void RemoveProfileUserExclusion([InputModel] RemoveFSLogixUserProcModel procModel, uint id)
        { }

        #endregion

        #region CCD Location

        /// <summary>
        /// Adds a CCD location for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="201">Returns created</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile with an {ID} was not found</response>
        /// <response code="409">A member already exists in Profile</response>
        [RASOperation(typeof(AddFSLogixCCDLocationProc), "Id-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("CCD Locations")]
        [HttpPost("{id}/FSLogix/ProfileContainer/CCDLocations")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        public void AddProfileCCDLocation([InputModel] AddFSLogixCCDLocationProcModel procModel, uint id)
        { }

        /// <summary>
        /// Gets a CCD location for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="200">Returns the CCD locations</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile or folder with an {ID} was not found</response>
        [RASOperation(typeof(GetFSLogixCCDLocationProcModel), typeof(GetFSLogixCCDLocationProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]        
        [RASGroupOperation("CCD Locations")]
        [HttpGet("{id}/FSLogix/ProfileContainer/CCDLocations")]
        [ProducesResponseType(200, Type = typeof(List<string>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void GetProfileCCDLocation(uint id)
        { }

        /// <summary>
        /// Deletes a CCD location for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="204">Returns no content</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile or folder with an {ID} was not found</response>
        [RASOperation(typeof(RemoveFSLogixCCDLocationProc), "Id-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("CCD Locations")]
        [HttpDelete("{id}/FSLogix/ProfileContainer/CCDLocations")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void RemoveProfileCCDLocation([InputModel] RemoveFSLogixCCDLocationProcModel procModel, uint id)
        { }
        #endregion

        #region VHD Locations

        /// <summary>
        /// Adds a VHD location for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="201">Returns created</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile with an {ID} was not found</response>
        /// <response code="409">A member already exists in Profile</response>
        [RASOperation(typeof(AddFSLogixVHDLocationProc), "Id-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("VHD Locations")]
        [HttpPost("{id}/FSLogix/ProfileContainer/VHDLocations")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        public void AddProfileVHDLocation([InputModel] AddFSLogixVHDLocationProcModel procModel, uint id)
        { }

        /// <summary>
        /// Gets a VHD location for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="200">Returns the VHD locations</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile or folder with an {ID} was not found</response>
        [RASOperation(typeof(GetFSLogixVHDLocationProcModel), typeof(GetFSLogixVHDLocationProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("VHD Locations")]
        [HttpGet("{id}/FSLogix/ProfileContainer/VHDLocations")]
        [ProducesResponseType(200, Type = typeof(List<string>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void GetProfileVHDLocation(uint id)
        { }

        /// <summary>
        /// Deletes a VHD location for profile.
        /// </summary>
        /// <returns>Void</returns>
        /// <exception cref="ProcedureException"></exception>
        /// <response code="204">Returns no content</response>
        /// <response code="401">User is not authorized to execute command</response>
        /// <response code="404">Profile or folder with an {ID} was not found</response>
        [RASOperation(typeof(RemoveFSLogixVHDLocationProc), "Id-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("VHD Locations")]
        [HttpDelete("{id}/FSLogix/ProfileContainer/VHDLocations")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void RemoveProfileVHDLocation([InputModel] RemoveFSLogixVHDLocationProcModel procModel, uint id)
        { }
        #endregion
        #endregion
    }
}
