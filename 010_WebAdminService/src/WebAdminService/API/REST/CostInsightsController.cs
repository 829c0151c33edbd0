/*
 * Reads and configures the Cost Insights settings at api/CostInsights. Neither action takes a
 * siteId. The GET declares only 200 and 401 results, while the PUT also lists 404. As in the
 * sibling controllers, the empty method bodies leave the work to the process types named in each
 * RASOperation attribute under "__AllParameterSets".
 */
using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.CostInsightsSettingsProc;

namespace WebAdminService.API.REST;

/// <summary>
/// The group string starts with "1-Farm settings", whereas the per-site controllers use "2-Site
/// settings".
/// </summary>
[ApiController]
[Route("api/[controller]")]
[RASGroupController("1-Farm settings", "CostInsights")]
public class CostInsightsController(IHeaderService headerService) : RASBaseController(headerService)
{

    #region Get

    /// <summary>
    /// Get RAS Cost Insights settings.
    /// </summary>
    [HttpGet]
    [ProducesResponseType(200, Type = typeof(CostInsightsSettings))]
    [ProducesResponseType(401)]
    [RASOperation(typeof(GetCostInsightsSettingsProcModel), typeof(GetCostInsightsSettingsProc), "__AllParameterSets")]
    public void GetCostInsightsSettings()
    {
    }
    #endregion

    #region Set

    /// <summary>
    /// Configure RAS Cost Insights settings
    /// </summary>
    [HttpPut]
    [ProducesResponseType(204)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(SetCostInsightsSettingsProc), "__AllParameterSets")]
    public void SetRASCostInsightsSettings([InputModel] SetCostInsightsSettingsProcModel procModel)
    {
    }
    #endregion

}
