/*
 * Reads and updates a site's FSLogix profile container settings under api/FSLogix/ProfileContainer
 * and accepts an installer upload at its UploadInstaller sub-path. The read and the upload both
 * name GetFSLogixSettingsProcModel and GetFSLogixSettingsProc in RASOperation. The update names
 * only SetFSLogixSettingsProc and takes its model from the body. Only the upload sets
 * FileDirectory to FSLogix and carries a BindFromController value, and the constructor hands an
 * IFileManager to the base class alongside the header service.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASAdminEngine.Processes.FSLogixProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// GET and PUT share the ProfileContainer path and are told apart by verb. PUT
    /// ProfileContainer/UploadInstaller is a separate literal path, so an upload request never
    /// reaches UpdateProfile.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [RASGroupController("2-Site settings/FSLogix", "Profile Container")]
    public class FSLogixController : RASBaseController
    {
        public FSLogixController(IHeaderService headerService, IFileManager fileManager) : base(headerService, fileManager) { }

        /// <summary>
        /// Get FSLogix settings
        /// </summary>
        [HttpGet("ProfileContainer")]
        [ProducesResponseType(200, Type = typeof(FSLogixFeaturesSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixSettingsProcModel), typeof(GetFSLogixSettingsProc), nameof(GetFSLogixSettingsProcModel.__AllParameterSets))]
        public void GetProfile([BindFromQuery] uint siteId) { }

        /// <summary>
        /// Update FSLogix settings. These settings will apply on an FSLogix install.
        /// </summary>
        [HttpPut("ProfileContainer")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetFSLogixSettingsProc), nameof(SetFSLogixSettingsProcModel.__AllParameterSets))]
        public void UpdateProfile([InputModel] SetFSLogixSettingsProcModel procModel, [BindFromQuery] uint siteId) { }


        /// <summary>
        /// Upload FSLogix installer file to RAS server
        /// </summary>
        [HttpPut("ProfileContainer/UploadInstaller")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [BindFromController<InstallType>(InstallType.Profile)]
        [RASOperation(typeof(GetFSLogixSettingsProcModel), typeof(GetFSLogixSettingsProc), nameof(GetFSLogixSettingsProcModel.__AllParameterSets), FileDirectory = "FSLogix")]
        public void UploadInstallerProfile([BindFromQuery("InstallerFilePath")] IFormFile InstallerFile, [BindFromQuery] uint siteId) { }
    }
}
