using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.URLRedirectionSettingsProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// The [controller] token makes the base route api/URLRedirectionSettings, so renaming this
    /// class changes every URL below. Entry actions sit under api/URLRedirectionSettings/Entry.
    /// Every action body is empty and returns nothing. The work a request runs is named by its
    /// RASOperation attribute, always with the "__AllParameterSets" set, and ProducesResponseType
    /// lists the status codes. Get, Remove and GetById pass both a proc model type and a proc type
    /// to RASOperation. Update, Create and UpdateEntry pass only the proc type and take the model
    /// as an [InputModel] parameter instead. On Remove, UpdateEntry and GetById, id is filled from
    /// the {id} route segment by matching name, so the parameter and the template must be renamed
    /// together.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("2-Site settings", "URL Redirection")]
    [ApiController]
    public class URLRedirectionSettingsController : RASBaseController
    {
        /// <summary>
        /// The only dependency is the header service, which is passed straight to
        /// RASBaseController. This class declares no fields, so dependency injection only has to be
        /// able to supply IHeaderService.
        /// </summary>
        public URLRedirectionSettingsController(WebAdminService.API.REST.Core.Interfaces.IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Retrieves the URL Redirection Settings
        /// </summary>
        /// <param name="siteId"></param>
        /// <returns>
        /// See <a href="#/v4/_ModelDocumentation/URLRedirectionSettings">obj.URLRedirectionSettings</a>
        /// </returns>
        /// <response code="200">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// SiteId does not match an Id from an existing Site
        /// </response>
        [ProducesResponseType(typeof(URLRedirectionSettings), 200), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpGet]
        [RASOperation(typeof(GetURLRedirectionSettingsProcModel), typeof(GetURLRedirectionSettingsProc), "__AllParameterSets")]
        public void Get([BindFromQuery("")] uint siteId) { }

        /// <summary>
        /// Updates an existing URL Redirection Settings
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="siteId"></param>
        /// <returns>
        /// </returns>
        /// <response code="204">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// 
        /// <response code="404">
        /// SiteId does not match an Id from an existing Site
        /// </response>
        /// <remarks>
        /// Sample request with minimum accepted parameters
        /// 
        /// PUT /api/URLRedirection
        /// {
        ///  "Enable": true
        /// }
        /// 
        /// Sample request with optional parameters
        /// 
        /// PUT /api/URLRedirection
        /// {
        ///  "Enable":             true,
        ///  "AlwaysRedirectHttps": true
        /// }
        /// </remarks>
        [ProducesResponseType(204), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpPut]
        [RASOperation(typeof(SetURLRedirectionSettingsProc), "__AllParameterSets")]
        public void Update([InputModel] SetURLRedirectionSettingsProcModel procModel, [BindFromQuery("")] uint siteId) { }

        /// <summary>
        /// Adds a URL Redirection Entry
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="siteId"></param>
        /// <returns>
        /// </returns>
        /// <response code="204">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="409">
        /// An entry already exists with that name
        /// </response>
        /// <remarks>
        /// Sample request with minimum accepted parameters
        /// 
        /// POST /api/URLRedirection?siteId=1
        /// { 
        ///   "FriendlyName": "Example".
        ///   "GatewayName":  "bastion1",
        ///   "Destination":  "machine1.foo.com",
        ///   "Port": 80
        /// }
        /// </remarks>
        [ProducesResponseType(204), ProducesResponseType(401), ProducesResponseType(409)]
        [HttpPost("Entry")]
        [RASOperation(typeof(AddURLRedirectionEntryProc), "__AllParameterSets")]
        [RASGroupOperation("Entries")]
        public void Create([InputModel] AddURLRedirectionEntryProcModel procModel, [BindFromQuery("")] uint siteId) { }

        /// <summary>
        /// Removes a URL Redirection Entry
        /// </summary>
        /// <param name="id"></param>
        /// <param name="siteId"></param>
        /// <returns>
        /// </returns>
        /// <response code="204">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// SiteId does not match an Id from an existing Site
        /// </response>
        [ProducesResponseType(204), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpDelete("Entry/{id}")]
        [RASOperation(typeof(RemoveURLRedirectionEntryProcModel), typeof(RemoveURLRedirectionEntryProc), "__AllParameterSets")]
        [RASGroupOperation("Entries")]
        public void Remove(uint id, [BindFromQuery("")] uint siteId) { }

        /// <summary>
        /// Updates a URL Redirection Entry
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="id"></param>
        /// <param name="siteId"></param>
        /// <returns>
        /// </returns>
        /// <response code="204">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// SiteId does not match an Id from an existing Site
        /// </response>
        [ProducesResponseType(204), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpPut("Entry/{id}")]
        [RASOperation(typeof(SetURLRedirectionEntryProc), "__AllParameterSets")]
        [RASGroupOperation("Entries")]
        public void UpdateEntry([InputModel] SetURLRedirectionEntryProcModel procModel, uint id, [BindFromQuery("")] uint siteId) { }

        /// <summary>
        /// Gets a URL Redirection Entry
        /// </summary>
        /// <param name="id"></param>
        /// <param name="siteId"></param>
        /// <returns>
        /// See <a href="#/v4/_ModelDocumentation/URLRedirectEntry">obj.URLRedirectEntry</a>
        /// </returns>
        /// <response code="200">
        /// </response>
        /// <response code="401">
        /// User not authenticated
        /// </response>
        /// <response code="404">
        /// SiteId or Id does not match an existing Site
        /// </response>
        [ProducesResponseType(typeof(URLRedirectEntry), 200), ProducesResponseType(401), ProducesResponseType(404)]
        [HttpGet("Entry/{id}")]
        [RASOperation(typeof(GetURLRedirectionEntryProcModel), typeof(GetURLRedirectionEntryProc), "__AllParameterSets")]
        [RASGroupOperation("Entries")]
        public void GetById(uint id, [BindFromQuery("")] uint siteId) { }
    }
}
