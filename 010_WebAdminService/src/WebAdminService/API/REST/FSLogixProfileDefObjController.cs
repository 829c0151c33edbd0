using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.UserProfile.FSLogix;
using RASAdminEngine.Processes.FSLogixProc;
using System.Collections.Generic;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [BindFromController(true, "ProfileContainer")]
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class FSLogixProfileDefObjController : RASBaseController
    {
        /// <summary>
        /// The constructor is public, but the class is abstract, so only derived classes can call
        /// it. Each of them must pass an IHeaderService on to RASBaseController. Adding parameters
        /// here means changing every derived controller and its dependency registration.
        /// </summary>
        public FSLogixProfileDefObjController(IHeaderService headerService) :
            base(headerService)
        {
        }

        /// <summary>
        /// Gets Site FSLogix Profile Container
        /// </summary>
        [HttpGet("FSLogix/ProfileContainer")]
        [ProducesResponseType(200, Type = typeof(ProfileContainerSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixProcModel), typeof(GetFSLogixProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetProfile([BindFromQuery()] uint siteId)
        {

        }

        /// <summary>
        /// Set Site FSLogix Profile Container
        /// </summary>
        [HttpPut("FSLogix/ProfileContainer")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetFSLogixProc), "Default-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void UpdateProfile([InputModel] SetFSLogixProfileProcModel procModel, [BindFromQuery()] uint siteId)
        {

        }
       
        /// <summary>
        /// Adds a folder inclusion to the profile container of the site
        /// </summary>
        [HttpPost("FSLogix/ProfileContainer/FolderInclusion")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddFSLogixFolderProc), "Default-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Folder Inclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Inclusions, "")]
        public void AddProfileFolderInclusion
            ([InputModel] AddFSLogixFolderInclusionProcModel procModel, [BindFromQuery()] uint siteId)
        {
            
        }

        /// <summary>
        /// Retrieves the folder inclusions of the profile container of the site
        /// </summary>
        [HttpGet("FSLogix/ProfileContainer/FolderInclusion")]
        [ProducesResponseType(200, Type = typeof(List<string>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixFolderProcModel), typeof(GetFSLogixFolderProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Folder Inclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Inclusions, "")]
        public void GetProfileFolderInclusion
            ([BindFromQuery()] uint siteId)
        {
            
        }

        /// <summary>
        /// Removes a folder inclusion from the profile container of the site
        /// </summary>
        [HttpDelete("FSLogix/ProfileContainer/FolderInclusion")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveFSLogixFolderProc), "Default-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Folder Inclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Inclusions, "")]
        public void RemoveProfileFolderInclusion
            ([InputModel] RemoveFSLogixFolderProcModel procModel, [BindFromQuery()] uint siteId)
        {

        }

        /// <summary>
        /// Adds a folder exclusion to the profile container of the site
        /// </summary>
        [HttpPost("FSLogix/ProfileContainer/FolderExclusion")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddFSLogixFolderProc), "Default-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Folder Exclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Exclusions, "")]
        public void AddProfileFolderExclusion
            ([InputModel] AddFSLogixFolderExclusionProcModel procModel, [BindFromQuery()] uint siteId)
        {

        }

        /// <summary>
        /// Retrieves the folder exclusions of the profile container of the site
        /// </summary>
        [HttpGet("FSLogix/ProfileContainer/FolderExclusion")]
        [ProducesResponseType(200, Type = typeof(List<string>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixFolderProcModel), typeof(GetFSLogixFolderProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Folder Exclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Exclusions, "")]
        public void GetProfileFolderExclusion
            ([BindFromQuery()] uint siteId)
        {

        }

        /// <summary>
        /// Replaces the existing folder exclusions list of the profile container of the site
        /// </summary>
        [HttpPut("FSLogix/ProfileContainer/FolderExclusion")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(SetFSLogixFolderExclusionProc), "Default-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Folder Exclusions")]
        public void SetProfileFolderExclusion
            ([InputModel] SetFSLogixFolderExclusionProcModel procModel, [BindFromQuery()] uint siteId)
        {

        }

        /// <summary>
        /// Remove a folder exclusion from the profile container of the site
        /// </summary>
        [HttpDelete("FSLogix/ProfileContainer/FolderExclusion")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveFSLogixFolderProc), "Default-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Folder Exclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Exclusions, "")]
        public void RemoveProfileFolderExclusion
            ([InputModel] RemoveFSLogixFolderProcModel procModel, [BindFromQuery()] uint siteId)
        {

        }

        /// <summary>
        /// Adds a user inclusion to the profile container of the site
        /// </summary>
        [HttpPost("FSLogix/ProfileContainer/UserInclusion")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddFSLogixUserProc), "Default-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Inclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Inclusions, "")]
        public void AddProfileUserInclusion
            ([InputModel] AddFSLogixUserProcModel procModel, [BindFromQuery()] uint siteId)
        {

        }

        /// <summary>
        /// Retrieves the user inclusions of the profile container of the site
        /// </summary>
        [HttpGet("FSLogix/ProfileContainer/UserInclusion")]
        [ProducesResponseType(200, Type = typeof(List<UserFilter>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixUserProcModel), typeof(GetFSLogixUserProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Inclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Inclusions, "")]
        public void GetProfileUserInclusion([BindFromQuery()] uint siteId)
        {

        }

        /// <summary>
        /// Removes a user inclusion from the profile container of the site
        /// </summary>
        [HttpDelete("FSLogix/ProfileContainer/UserInclusion")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveFSLogixUserProc), "Default-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Inclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Inclusions, "")]
        public void RemoveProfileUserInclusion
            ([InputModel] RemoveFSLogixUserProcModel procModel, [BindFromQuery()] uint siteId)
        {

        }

        /// <summary>
        /// Adds a user exclusion to the profile container of the site
        /// </summary>
        [HttpPost("FSLogix/ProfileContainer/UserExclusion")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddFSLogixUserProc), "Default-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Exclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Exclusions, "")]
        public void AddProfileUserExclusion
            ([InputModel] AddFSLogixUserProcModel procModel, [BindFromQuery()] uint siteId)
        {

        }

        /// <summary>
        /// Retrieves the user exclusions of the profile container of the site
        /// </summary>
        [HttpGet("FSLogix/ProfileContainer/UserExclusion")]
        [ProducesResponseType(200, Type = typeof(List<UserFilter>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixUserProcModel), typeof(GetFSLogixUserProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Exclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Exclusions, "")]
        public void GetProfileUserExclusion([BindFromQuery()] uint siteId)
        {

        }

        /// <summary>
        /// Removes a user exclusion from the profile container of the site
        /// </summary>
        [HttpDelete("FSLogix/ProfileContainer/UserExclusion")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveFSLogixUserProc), "Default-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Exclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Exclusions, "")]
        public void RemoveProfileUserExclusion
            ([InputModel] RemoveFSLogixUserProcModel procModel, [BindFromQuery()] uint siteId)
        {

        }



        /// <summary>
        /// Adds a CCD location to the list of folders to use for Cloud Cache at the profile level
        /// </summary>
        [HttpPost("FSLogix/ProfileContainer/CCDLocations")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddFSLogixCCDLocationProc), "Default-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("CCD Locations")]
        public void AddProfileCCDLocation
            ([InputModel] AddFSLogixCCDLocationProcModel procModel, [BindFromQuery()] uint siteId)
        {

        }

        /// <summary>
        /// Retrieves configured profile CCD locations list
        /// </summary>
        [HttpGet("FSLogix/ProfileContainer/CCDLocations")]
        [ProducesResponseType(200, Type = typeof(List<string>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixCCDLocationProcModel), typeof(GetFSLogixCCDLocationProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("CCD Locations")]
        public void GetProfileCCDLocation([BindFromQuery()] uint siteId)
        {

        }

        /// <summary>
        /// Removes a CCD location from the list of folders to use for Cloud Cache at the profile level
        /// </summary>
        [HttpDelete("FSLogix/ProfileContainer/CCDLocations")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveFSLogixCCDLocationProc), "Default-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("CCD Locations")]
        public void RemoveProfileCCDLocation
            ([InputModel] RemoveFSLogixCCDLocationProcModel procModel, [BindFromQuery()] uint siteId)
        {

        }

        /// <summary>
        /// Adds a VHD location to the list of folders to store and retrieve profile VHDx containers
        /// </summary>
        [HttpPost("FSLogix/ProfileContainer/VHDLocations")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddFSLogixVHDLocationProc), "Default-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("VHD Locations")]
        public void AddProfileVHDLocation
            ([InputModel] AddFSLogixVHDLocationProcModel procModel, [BindFromQuery()] uint siteId)
        {

        }

        /// <summary>
        /// Retrieves configured profile VHD locations list to store and retrieve profile VHDx containers
        /// </summary>
        [HttpGet("FSLogix/ProfileContainer/VHDLocations")]
        [ProducesResponseType(200, Type = typeof(List<string>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixVHDLocationProcModel), typeof(GetFSLogixVHDLocationProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("VHD Locations")]
        public void GetProfileVHDLocation([BindFromQuery()] uint siteId)
        {

        }

        /// <summary>
        /// Removes a VHD location from the list of folders to store and retrieve profile VHDx containers
        /// </summary>
        [HttpDelete("FSLogix/ProfileContainer/VHDLocations")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveFSLogixVHDLocationProc), "Default-Profile", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("VHD Locations")]
        public void RemoveProfileVHDLocation
            ([InputModel] RemoveFSLogixVHDLocationProcModel procModel, [BindFromQuery()] uint siteId)
        {

        }
    }
}
