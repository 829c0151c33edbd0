/*
 * Serves a site's CPU optimization settings over REST: a GET returns them and a PUT updates them,
 * both scoped by a siteId query value. The action bodies are empty. Each request is described only
 * by its attributes. RASOperation names the process type, the input model type for reads, and the
 * parameter set "__AllParameterSets". The response attributes list the results each action can
 * return.
 */
using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.CPUOptimizationSettingsProc;

namespace WebAdminService.API.REST;

/// <summary>
/// The route template "api/[controller]" takes the class name without its Controller suffix, so
/// these actions answer at api/CPUOptimizationSettings.
/// </summary>
[ApiController]
[Route("api/[controller]")]
[RASGroupController("2-Site settings", "CPU Optimization")]
public class CPUOptimizationSettingsController(IHeaderService headerService) : RASBaseController(headerService)
{
    #region Get

    /// <summary>
    /// Get CPU Optimization settings
    /// </summary>
    [HttpGet]
    [ProducesResponseType(200, Type = typeof(CPUOptimizationSettings))]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(GetCPUOptimizationSettingsProcModel), typeof(GetCPUOptimizationSettingsProc), "__AllParameterSets")]
    public void Get([BindFromQuery] uint siteId)
    {
    }

    #endregion
    #region Set

    /// <summary>
    /// Update CPU Optimization settings
    /// </summary>
    [HttpPut]
    [ProducesResponseType(204)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(SetCPUOptimizationSettingsProc), "__AllParameterSets")]
    public void Update([InputModel] SetCPUOptimizationSettingsProcModel procModel, [BindFromQuery] uint siteId)
    {
    }

    #endregion
}
