using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SettingsProc;
using System;
using System.Collections.Generic;
using System.Linq;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Routes resolve to "api/PrintingSettings". The three font actions share the
    /// "AutoInstallFonts" path and the "Auto Install Fonts" group and are told apart only by verb.
    /// GET returns a List&lt;string&gt;, POST takes an uploaded file, and DELETE identifies the
    /// font through an [InputModel] rather than a path key. Every action reads SiteId from the
    /// query string, so the site never appears in the path.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("2-Site settings", "Printing")]
    [ApiController]
    public class PrintingSettingsController : RASBaseController
    {
        /// <summary>
        /// This is the only controller shown that also hands an IFileManager to the base, which
        /// matches Add being the only action taking an IFormFile. That upload is bound under the
        /// key "FontFilePath", not the parameter name fontFile, so renaming the parameter leaves
        /// the key unchanged. The 201 on Add declares no response type.
        /// </summary>
        public PrintingSettingsController(IHeaderService headerService, IFileManager fileManager) : base(headerService, fileManager)
        {
        }

        /// <summary>
        /// Get the printing settings of the specified site
        /// </summary>
        /// <param name="SiteId">Site ID</param>
        /// <response code="200">OK</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [RASOperation(typeof(GetPrintingSettingsProcModel), typeof(GetPrintingSettingsProc), "__AllParameterSets")]
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(PrintingSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void GetBySite([BindFromQuery] uint SiteId)
        {
        }

        /// <summary>
        /// Replace the printing settings for the specified site
        /// </summary>
        /// <param name="SiteId">Site ID</param>
        /// <param name="procModel">Process parameters</param>
        /// <response code="204">No content</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [RASOperation(typeof(SetPrintingSettingsProc), "__AllParameterSets")]
        [HttpPut]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void Set([InputModel] SetPrintingSettingsProcModel procModel, [BindFromQuery] uint SiteId)
        {
        }

        /// <summary>
        /// Remove a printing font to be auto installed
        /// </summary>
        /// <param name="SiteId">ID of the site to remove the font from the auto installed font list</param>
        /// <param name="procModel">Process parameters</param>
        /// <response code="204">No content</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [RASOperation(typeof(RemovePrintingFontProc), "__AllParameterSets")]
        [RASGroupOperation("Auto Install Fonts")]
        [HttpDelete("AutoInstallFonts")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void Remove([InputModel] RemovePrintingFontProcModel procModel, [BindFromQuery] uint SiteId)
        {
        }

        /// <summary>
        /// Add a printing font to be auto installed
        /// </summary>
        /// <param name="SiteId">ID of the site for adding the font to the auto installed font list</param>
        /// <param name="fontFile">Form file for font</param>
        /// <response code="201">Created</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="409">Conflict</response>
        [RASOperation(typeof(AddPrintingFontProcModel), typeof(AddPrintingFontProc), "__AllParameterSets")]
        [RASGroupOperation("Auto Install Fonts")]
        [HttpPost("AutoInstallFonts")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        public void Add(
            [BindFromQuery("FontFilePath")] IFormFile fontFile, [BindFromQuery] uint SiteId)
        {
        }

        /// <summary>
        /// Get the printing fonts to be auto installed
        /// </summary>
        /// <param name="SiteId">Site ID</param>
        /// <response code="200">OK</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [RASOperation(typeof(GetPrintingFontProcModel), typeof(GetPrintingFontProc), "__AllParameterSets")]
        [RASGroupOperation("Auto Install Fonts")]
        [HttpGet("AutoInstallFonts")]
        [ProducesResponseType(200, Type = typeof(List<string>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void Get([BindFromQuery] uint SiteId)
        {
        }
    }
}
