using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.ConnectionProc;

namespace WebAdminService.API.REST;

// Connection Settings
[ApiController]
[Route("api/[controller]")]
[RASGroupController("2-Site settings/Connection and Authentication", "Connections")]
public class ConnectionSettingsController(IHeaderService headerService) : RASBaseController(headerService)
{
    #region Get

    /// <summary>
    /// Get connection session settings for a site
    /// </summary>
    [HttpGet]
    [ProducesResponseType(200, Type = typeof(RASSessionSetting))]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(GetSessionSettingProcModel), typeof(GetSessionSettingProc), "__AllParameterSets")]
    public void GetBySite([BindFromQuery] uint SiteId)
    {
    }

    #endregion
    #region Set

    /// <summary>
    /// Update connection session settings for a site
    /// </summary>
    [HttpPut]
    [ProducesResponseType(204)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(SetSessionSettingProc), "__AllParameterSets")]
    public void Set([InputModel] SetSessionSettingProcModel procModel, [BindFromQuery] uint SiteId)
    {
    }

    /// <summary>
    /// Clear Session ID cache
    /// </summary>
    [HttpPost("ClearSessionCache")]
    [ProducesResponseType(401)]
    [ProducesResponseType(204)]
    [RASOperation(typeof(InvokeClearSessionsIDCacheProcModel), typeof(InvokeClearSessionsIDCacheProc), "__AllParameterSets")]
    public void ClearSessionCache()
    {
    }

    #endregion
}
