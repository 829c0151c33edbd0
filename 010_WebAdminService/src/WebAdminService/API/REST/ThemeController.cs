using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Themes;
using RASAdminEngine.Processes.ThemeProc;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Theme endpoints. Most actions have empty bodies run through RASOperation. GetIcon,
    /// UpdateImage and GetCustomImage set OverrideExecuteProcess = false and do their own file
    /// handling.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("0-Infrastructure/Themes", "0-Basic Operations")]
    [ApiController]
    public class ThemeController : RASBaseController
    {
        /// <summary>
        /// The file manager is passed to the base class; the image actions use it for temporary
        /// files.
        /// </summary>
        public ThemeController(WebAdminService.API.REST.Core.Interfaces.IHeaderService headerService, WebAdminService.API.REST.Core.Interfaces.IFileManager fileManager) : base(headerService, fileManager) { }

        /// <summary>
        /// Retrieves the Theme(s)
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="SiteId"></param>
        /// <returns>
        /// </returns>
        /// <response code="200">
        /// See <a href="#/v4-2_ModelDocumentation/Theme">obj.Theme</a>
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Theme does not exists
        /// </response>
        [ProducesResponseType(typeof(Theme[]), 200), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpGet]
        [RASOperation(typeof(GetThemeProcModel), typeof(GetThemeProc), nameof(Name))]
        public void GetByName([BindFromQuery("")] string Name, [BindFromQuery("")] uint? SiteId) { }

        /// <summary>
        /// Retrieves the Theme
        /// </summary>
        /// <param name="id"></param>
        /// <returns>
        /// See <a href="#/v4-2_ModelDocumentation/Theme">obj.Theme</a>
        /// </returns>
        /// <response code="200">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Id does not match an existing item
        /// </response>
        [ProducesResponseType(typeof(Theme), 200), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpGet("{id}")]
        [RASOperation(typeof(GetThemeProcModel), typeof(GetThemeProc), "Id")]
        public void Get(uint id) { }

        /// <summary>
        /// Creates a new Theme
        /// </summary>
        /// <returns>
        /// </returns>
        /// <response code="201">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="409">
        /// The Name is already in use by another Theme
        /// </response>
        /// <remarks>
        /// Sample request:
        /// POST /api/Theme
        /// {
        ///   "Name": "Mytheme"
        /// }
        /// </remarks>
        /// <remarks>
        /// Sample with optional parameters:
        /// POST /api/Theme
        /// {
        ///   "Name": "Mytheme".
        ///   "ColorLink": "#006596",
        ///   "ColorMainText": "#000000",
        ///   "ColorBackgroundMax": "#ffffff",
        ///   "ColorBackgroundMin": "#f0f0f0",
        ///   "ColorBox": "#cccccc",
        ///   "ColorLabel": "#585858",
        ///   "ColorInputFocus": "#ffffff",
        ///   "ColorInputHover": "#f4f4f4",
        ///   "ColorInputNormal": "#e1e1e1",
        ///   "ColorPrimary": "#a3c10b",
        ///   "ColorSecondaryMax": "#ffffff",
        ///   "ColorSecondaryMin": "#e0e0e0",
        ///   "ColorReportHeaderRow": "#c8c8c8",
        ///   "ColorReportDataRow": "#f0f0f0",
        ///   "ColorMenu": "#1d9bd7",
        ///   "ColorSideTreeCategoryDefault": "#ffffff",
        ///   "ColorSideTreeCategorySelected": "#c0d500",
        ///   "ColorSideTreeSubCategorySelected": "#b1c500",
        ///   "ColorSideTreeHover": "#dae400",
        ///   "CompanyLogoFile": "..\logo.jog",
        ///   "FaviconIconFile": "..\favicon.ico",
        ///   "ConnectionBannerFile": "..\banner.jpg",
        ///   "ApplicationIconFile": "..\banner.ico",
        ///   "Action": "Add|Remove"
        /// }
        /// </remarks>
        [ProducesResponseType(typeof(Theme), 201), ProducesResponseType(401), ProducesResponseType(409)]
        [HttpPost]
        [RASOperation(typeof(NewThemeProc), "__AllParameterSets")]
        public void Create([InputModel] NewThemeProcModel procModel) { }

        /// <summary>
        /// Updates an existing Theme
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="id"></param>
        /// <returns>
        /// </returns>
        /// <response code="204">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Id does not match an existing item
        /// </response>
        /// <remarks>
        /// Sample request:
        /// PUT /api/Theme/{Id}
        /// {
        ///   "Name": "Mytheme"
        /// }
        /// </remarks>
        /// <remarks>
        /// Sample with optional parameters:
        /// PUT /api/Theme/{Id}
        /// {
        ///   "Name": "Mytheme"
        ///   "ColorLink": "#006596",
        ///   "ColorMainText": "#000000",
        ///   "ColorBackgroundMax": "#ffffff",
        ///   "ColorBackgroundMin": "#f0f0f0",
        ///   "ColorBox": "#cccccc",
        ///   "ColorLabel": "#585858",
        ///   "ColorInputFocus": "#ffffff",
        ///   "ColorInputHover": "#f4f4f4",
        ///   "ColorInputNormal": "#e1e1e1",
        ///   "ColorPrimary": "#a3c10b",
        ///   "ColorSecondaryMax": "#ffffff",
        ///   "ColorSecondaryMin": "#e0e0e0",
        ///   "ColorReportHeaderRow": "#c8c8c8",
        ///   "ColorReportDataRow": "#f0f0f0",
        ///   "ColorMenu": "#1d9bd7",
        ///   "ColorSideTreeCategoryDefault": "#ffffff",
        ///   "ColorSideTreeCategorySelected": "#c0d500",
        ///   "ColorSideTreeSubCategorySelected": "#b1c500",
        ///   "ColorSideTreeHover": "#dae400",
        ///   "CompanyLogoFile": "..\logo.jog",
        ///   "FaviconIconFile": "..\favicon.ico",
        ///   "ConnectionBannerFile": "..\banner.jpg",
        ///   "ApplicationIconFile": "..\banner.ico",
        ///   "Action": "Add|Remove"
        /// }
        /// </remarks>
        [ProducesResponseType(204), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpPut("{id}")]
        [RASOperation(typeof(SetThemeProc), "Id")]
        public void Set([InputModel] SetThemeProcModel procModel, uint id) { }

        /// <summary>
        /// Removes an existing Theme
        /// </summary>
        /// <param name="id"></param>
        /// <returns>
        /// </returns>
        /// <response code="204">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Id does not match an existing item
        /// </response>
        [ProducesResponseType(204), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpDelete("{id}")]
        [RASOperation(typeof(RemoveThemeProcModel), typeof(RemoveThemeProc), "Id")]
        public void Remove(uint id) { }

        /// <summary>
        /// Adds a Group Filter to a Theme
        /// </summary>
        /// <param name="id"></param>
        /// <param name="procModel"></param>
        /// <returns>
        /// </returns>
        /// <response code="204">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Group does not exists
        /// </response>
        /// <remarks>
        /// Sample request:
        /// POST /api/Theme/{Id}/GroupFilter
        /// {
        ///   "GroupId": 1
        /// }
        /// </remarks>
        [ProducesResponseType(204), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpPost("{id}/GroupFilter")]
        [RASOperation(typeof(AddThemeGroupFilterProc), "Id")]
        [RASGroupOperation("Group Filters")]
        public void AddGroupFilter(uint id, [InputModel] AddThemeGroupFilterProcModel procModel) { }

        /// <summary>
        /// Gets a Group Filter from a Theme
        /// </summary>
        /// <param name="id"></param>
        /// <returns>
        /// See <a href="#/v4-2_ModelDocumentation/GroupFilter">obj.GroupFilter</a> 
        /// </returns>
        /// <response code="200">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Theme does not exists
        /// </response>
        [ProducesResponseType(typeof(GroupFilter[]), 200), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpGet("{id}/GroupFilter")]
        [RASOperation(typeof(GetThemeGroupFilterProcModel), typeof(GetThemeGroupFilterProc), "Id")]
        [RASGroupOperation("Group Filters")]
        public void GetGroupFilter(uint id) { }

        /// <summary>
        /// Removes a Group Filter from a Theme
        /// </summary>
        /// <param name="id"></param>
        /// <param name="procModel"></param>
        /// <returns>
        /// </returns>
        /// <response code="204">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Theme does not exists
        /// </response>
        /// <remarks>
        /// Sample request
        /// 
        /// DELETE /api/Theme/{Id}/GroupFilter
        /// {
        ///   "GroupName": "Users",
        ///   "SiteId": 1
        /// }
        /// </remarks>
        [ProducesResponseType(204), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpDelete("{id}/GroupFilter")]
        [RASOperation(typeof(RemoveThemeGroupFilterProc), "Id")]
        [RASGroupOperation("Group Filters")]
        public void DelGroupFilter(uint id, [InputModel] RemoveThemeGroupFilterProcModel procModel) { }

        /// <summary>
        /// Adds a Footer URL to a Theme
        /// </summary>
        /// <param name="id"></param>
        /// <param name="procModel"></param>
        /// <returns>
        /// </returns>
        /// <response code="204">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Id does not exists
        /// </response>
        /// <remarks>
        /// Sample request:
        /// POST /api/Theme/{Id}/FooterURL
        /// {
        ///   "FooterURL": "https://www.google.com",
        ///   "FooterName": "Google"
        /// }
        /// </remarks>
        [ProducesResponseType(204), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpPost("{id}/FooterURL")]
        [RASOperation(typeof(AddThemeFooterURLProc), "Id")]
        [RASGroupOperation("Footer URLs")]
        public void AddThemeFooterURL(uint id, [InputModel] AddThemeFooterURLProcModel procModel) { }

        /// <summary>
        /// Gets Footer URLs from a Theme
        /// </summary>
        /// <param name="id"></param>
        /// <returns>
        /// See <a href="#/v4-2_ModelDocumentation/Footer">obj.FooterURL</a>
        /// </returns>
        /// <response code="200">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Id does not exists
        /// </response>
        [ProducesResponseType(typeof(FooterURL[]), 200), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpGet("{id}/FooterURL")]
        [RASOperation(typeof(GetThemeFooterURLProcModel), typeof(GetThemeFooterURLProc), "Id")]
        [RASGroupOperation("Footer URLs")]
        public void GetFooterURL(uint id) { }

        /// <summary>
        /// Removes a Footer URLs from a Theme
        /// </summary>
        /// <param name="id"></param>
        /// <param name="procModel"></param>
        /// <returns>
        /// </returns>
        /// <response code="204">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Id does not exists
        /// </response>
        /// <remarks>
        /// Sample request
        /// 
        /// DELETE /api/Theme/{Id}/FooterURL
        /// {
        ///   "FooterURL": "https://www.google.com"
        /// }
        /// </remarks>
        [ProducesResponseType(204), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpDelete("{id}/FooterURL")]
        [RASOperation(typeof(RemoveThemeFooterURLProc), "Id")]
        [RASGroupOperation("Footer URLs")]
        public void DelThemeFooterURL(uint id, [InputModel] RemoveThemeFooterURLProcModel procModel) { }

        /// <summary>
        /// Gets Theme Images
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ImageType"></param>
        /// <returns>
        /// See <a href="#/v4/_ModelDocumentation/Image">obj.Image</a>
        /// </returns>
        /// <response code="200">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Id does not exists
        /// </response>
        [ProducesResponseType(typeof(FileStreamResult), 200), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpGet("{id}/Image")]
        [RASOperation(typeof(GetThemeImageProcModel), typeof(GetThemeImageProc), "Id", OverrideExecuteProcess =false)]
        [RASGroupOperation("Images")]
        public async Task<IActionResult> GetIcon(uint id, [BindFromQuery("")] ThemeImageTypes? ImageType)
        {
            // The process returns a RASFiles list. A single file is served as is; with more than
            // one, the archive at ZipFilePath is served instead.
            var res = (RASFiles)(await ProcessRequest<GetThemeImageProc>(CurrentModel).ConfigureAwait(true));
            var filePath = (res.Count > 1) ? (res as RASFiles).ZipFilePath : res[0];
            // The file is read fully into memory so DeleteTempFiles can run before the response is
            // written.
            var ms = FileManager.ReadToMemoryStream(filePath);
            (res as RASFiles).DeleteTempFiles();

            // The download name is the served path's own file name, so a multi-image reply carries
            // the archive's name.
            return File(ms, "application/octet-stream", Path.GetFileName(filePath));
        }

        /// <summary>
        /// Updates Theme Images
        /// </summary>
        /// <param name="ImageFile"></param>
        /// <param name="id"></param>
        /// <param name="ImageType"></param>
        /// <param name="Reset"></param>
        /// <returns>
        /// </returns>
        /// <response code="204">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Id does not exists
        /// </response>
        /// <remarks>
        /// Sample request:
        /// PUT /api/Theme/{Id}/Image
        /// FILE (Content-Disposition: form-data; name="ImageFile")
        /// ImageType=Icon|Banner|Logo|Favicon
        /// </remarks>
        [ProducesResponseType(204), ProducesResponseType(401)]
        [HttpPut("{id}/Image")]
        [RASOperation(typeof(SetThemeProcModel), typeof(SetThemeProc), "Id", OverrideExecuteProcess = false)]
        [RASGroupOperation("Images")]
        public async Task<IActionResult> UpdateImage(IFormFile ImageFile, uint id, [BindFromQuery("")] ThemeImageType ImageType, [BindFromQuery("")] bool Reset = false)
        {
            // ImageType comes from the query, and its default value counts as not supplied. A
            // missing ImageType therefore fails here, before any file is saved.
            if (ImageType == default(ThemeImageType))
                throw new RASOperationException("No image type passed.", ErrorCode.Theme_ImageHandler);
            // With Reset the path stays empty, and that empty path is what gets written to the
            // selected image property below.
            var imagePath = "";
            if (!Reset)
            {
                // An uploaded file is required only when not resetting.
                if (ImageFile == null)
                    throw new RASOperationException(@"Failed to retrieve uploaded intermediate file. Make sure the key is correct.", ErrorCode.Image_ImageHandler);

                // The Themes directory must exist before a temporary file is created inside it.
                FileManager.CreateTempDirectory("Themes");
                // Only the last segment of the client's file name is kept; "pics/logo.png" reaches
                // CreateTempFile as Themes\logo.png.
                imagePath = FileManager.CreateTempFile(@"Themes\" + GetUploadFileName(ImageFile.FileName));
                // The upload is written to disk because the model takes a file path, not a stream.
                FileManager.Save(imagePath, ImageFile);
            }

            //Process image
            var procModel = CurrentModel as SetThemeProcModel;
            // Exactly one image property is set per request, chosen by ImageType; the others are
            // left as the model has them.
            switch (ImageType)
            {
                case ThemeImageType.CompanyLogo:
                    procModel.CompanyLogoFile = imagePath; 
                    break;
                case ThemeImageType.FaviconIcon:
                    procModel.FaviconIconFile = imagePath; 
                    break;
                case ThemeImageType.ConnectionBanner:
                    procModel.ConnectionBannerFile = imagePath; 
                    break;
                case ThemeImageType.ApplicationIcon:
                    procModel.ApplicationIconFile = imagePath; 
                    break;
                // Any ImageType value not listed above is rejected.
                default:
                    throw new RASOperationException("Invalid image type passed.", ErrorCode.Theme_ImageHandler);
            }

            //Run the proc
            await ProcessRequest<SetThemeProc>(procModel).ConfigureAwait(true);

            // Only the non-Reset branch created a file, so an empty path means there is nothing to
            // delete.
            if (!string.IsNullOrEmpty(imagePath))
                FileManager.Delete(imagePath);

            // The process result is not read; success is always 204.
            return StatusCode(StatusCodes.Status204NoContent);
        }

        /// <summary>
        /// Reduces a client-supplied name to its final segment, falling back to "Image" for null,
        /// blank, "." or "..". For example, "a/b.png" gives "b.png", while null and "." both give
        /// "Image".
        /// </summary>
        private static string GetUploadFileName(string fileName)
        {
            // Null is replaced with an empty string first, so GetFileName always receives a value.
            var name = Path.GetFileName(fileName ?? string.Empty);
            // "." and ".." pass GetFileName unchanged and would name a directory, not a file,
            // under Themes.
            if (string.IsNullOrWhiteSpace(name) || name == "." || name == "..")
                return "Image";
            return name;
        }

        /// <summary>
        /// Adds a Custom Image
        /// </summary>
        /// <param name="ImageFile"></param>
        /// <param name="Name"></param>
        /// <param name="SiteId"></param>
        /// <returns>
        /// </returns>
        /// <response code="204">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Id does not exists
        /// </response>
        [ProducesResponseType(204), ProducesResponseType(401)]
        [HttpPost("CustomImage")]
        [RASOperation(typeof(AddThemeCustomImageProcModel), typeof(AddThemeCustomImageProc), "__AllParameterSets", FileDirectory = "ThemeCustomImages")]
        [RASGroupOperation("Custom Images")]
        public void AddCustomImage(IFormFile ImageFile, [BindFromQuery("")] string Name, [BindFromQuery("")] uint SiteId) { }

        /// <summary>
        /// Gets Custom Images
        /// </summary>
        /// <param name="SiteId"></param>
        /// <returns>
        /// See <a href="#/v4/_ModelDocumentation/Image">obj.Image</a>
        /// </returns>
        /// <response code="200">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Id does not exists
        /// </response>
        [ProducesResponseType(typeof(ThemeCustomImage[]), 200), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpGet("CustomImage")]
        [RASOperation(typeof(GetThemeCustomImageProcModel), typeof(GetThemeCustomImageProc), "List", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Custom Images")]
        public void ListCustomImage([BindFromQuery("")] uint SiteId) { }

        /// <summary>
        /// Gets a Custom Images
        /// </summary>
        /// <param name="id"></param>
        /// <returns>
        /// See <a href="#/v4/_ModelDocumentation/Image">obj.Image</a>
        /// </returns>
        /// <response code="200">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Id does not exists
        /// </response>
        [ProducesResponseType(typeof(FileStreamResult), 200), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpGet("CustomImage/{id}")]
        [RASOperation(typeof(GetThemeCustomImageProcModel), typeof(GetThemeCustomImageProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true, OverrideExecuteProcess = false)]
        [RASGroupOperation("Custom Images")]
        public async Task<IActionResult> GetCustomImage(uint id)
        {
            // Same handling as GetIcon: a single custom image is served directly, and several are
            // served as the archive at ZipFilePath.
            var res = (RASFiles)(await ProcessRequest<GetThemeCustomImageProc>(CurrentModel).ConfigureAwait(true));
            var filePath = (res.Count > 1) ? (res as RASFiles).ZipFilePath : res[0];
            // The file is read into memory before the temporary files are deleted.
            var ms = FileManager.ReadToMemoryStream(filePath);
            (res as RASFiles).DeleteTempFiles();

            return File(ms, "application/octet-stream", Path.GetFileName(filePath));
        }

        /// <summary>
        /// Updates a Custom Images
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="id"></param>
        /// <returns>
        /// </returns>
        /// <response code="204">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Id does not exists
        /// </response>
        [ProducesResponseType(204), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpPut("CustomImage/{id}")]
        [RASOperation(typeof(SetThemeCustomImageProc), "__AllParameterSets")]
        [RASGroupOperation("Custom Images")]
        public void SetCustomImage([InputModel] SetThemeCustomImageProcModel procModel, uint id) { }

        /// <summary>
        /// Removes a Custom Image
        /// </summary>
        /// <param name="id"></param>
        /// <returns>
        /// </returns>
        /// <response code="204">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// The Id does not exists
        /// </response>
        [ProducesResponseType(204), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpDelete("CustomImage/{id}")]
        [RASOperation(typeof(RemoveThemeCustomImageProcModel), typeof(RemoveThemeCustomImageProc), "__AllParameterSets")]
        [RASGroupOperation("Custom Images")]
        public void RemoveCustomImage(uint id) { }
    }
}
