/*
 * Exposes the Connection Broker default settings of a site at api/ConnectionBrokerDefaultSettings,
 * with GetBySite returning a ConnectionBrokerDefaultSiteSettings and Set applying a
 * SetConnectionBrokerDefaultSettingsProcModel. Unlike the neighbouring controllers, both actions
 * bind a query value spelled SiteId. Each action body is empty, and the RASOperation attribute
 * pairs each one with its process type under the parameter set "__AllParameterSets".
 */
using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;
using RASAdminEngine.Core.OutputModels.ConnectionBrokers;
using RASAdminEngine.Processes.ConnectionBrokerProc;

namespace WebAdminService.API.REST;

/// <summary>
/// The class carries the Infrastructure grouping string shared by the other Connection Broker
/// controllers, with "Default settings" as its own label.
/// </summary>
[ApiController]
[Route("api/[controller]")]
[RASGroupController("0-Infrastructure/Connection Brokers", "Default settings")]
public class ConnectionBrokerDefaultSettingsController(IHeaderService headerService) : RASBaseController(headerService)
{
    #region Get

    /// <summary>
    /// Get Connection Broker default settings
    /// </summary>
    [HttpGet]
    [ProducesResponseType(200, Type = typeof(ConnectionBrokerDefaultSiteSettings))]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(GetConnectionBrokerDefaultSettingsProcModel), typeof(GetConnectionBrokerDefaultSettingsProc), "__AllParameterSets")]
    public void GetBySite([BindFromQuery] uint SiteId)
    {
    }

    #endregion
    #region Set

    /// <summary>
    /// Update Connection Broker default settings
    /// </summary>
    [HttpPut]
    [ProducesResponseType(204)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(SetConnectionBrokerDefaultSettingsProc), "__AllParameterSets")]
    public void Set([InputModel] SetConnectionBrokerDefaultSettingsProcModel procModel, [BindFromQuery] uint SiteId)
    {
    }

    #endregion
}
