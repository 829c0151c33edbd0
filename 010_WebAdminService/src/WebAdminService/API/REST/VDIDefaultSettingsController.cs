/*
 * Reads and replaces the VDI default settings over GET and PUT on a single path, and both calls
 * take a SiteId query value. Both action methods have empty bodies. The RASOperation attribute on
 * each names the engine process type and any model type for the call. The ProducesResponseType
 * attributes record the documented status codes.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.VDIHostProc;
using System;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST;

[ApiController]
[Route("api/[controller]")]
[RASGroupController("0-Infrastructure/VDI/1-Default settings", "0-Basic Operations")]
public class VDIDefaultSettingsController : RASBaseController
{
    public VDIDefaultSettingsController(IHeaderService headerService) : base(headerService) { }

    [HttpGet()]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(VDIDefaultSettings))]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [RASOperation(typeof(GetVDIProcModel), typeof(GetVDIDefaultSettingsProc), "__AllParameterSets")]
    public void GetBySite([BindFromQuery] UInt32 SiteId) { }

    /// <summary>
    /// PUT and GET share one path and differ only by HTTP verb. The request body binds to the
    /// settings model through InputModel.
    /// </summary>
    [HttpPut()]
    [ProducesResponseType(StatusCodes.Status204NoContent)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [RASOperation(typeof(SetVDIDefaultSettingsProc), "__AllParameterSets")]
    public void Set([InputModel] SetVDIDefaultSettingsProcModel procModel, [BindFromQuery] UInt32 SiteId) { }
}
