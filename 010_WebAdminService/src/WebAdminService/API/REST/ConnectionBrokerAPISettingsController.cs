/*
 * Serves the Connection Broker API settings of a site at api/ConnectionBrokerAPISettings: a GET
 * that returns a CBAPISettings and a PUT that takes a SetConnectionBrokerAPISettingsProcModel
 * body. Both take siteId from the query. The empty method bodies leave each request to be
 * described by the RASOperation attribute, which pairs a process type with the parameter set
 * "__AllParameterSets". The GET pairing also names the input model type.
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
/// Deriving from RASBaseController applies its RASAuthorize attribute and its "default" response
/// cache profile to both actions here.
/// </summary>
[ApiController]
[Route("api/[controller]")]
[RASGroupController("0-Infrastructure/Connection Brokers", "API")]
public class ConnectionBrokerAPISettingsController(IHeaderService headerService) : RASBaseController(headerService)
{
    #region Get

    /// <summary>
    /// Get Connection Broker API settings
    /// </summary>
    [HttpGet]
    [ProducesResponseType(200, Type = typeof(CBAPISettings))]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(GetConnectionBrokerAPISettingsProcModel), typeof(GetConnectionBrokerAPISettingsProc), "__AllParameterSets")]
    public void Get([BindFromQuery] uint siteId)
    {
    }

    #endregion
    #region Set

    /// <summary>
    /// Update Connection Broker API settings
    /// </summary>
    [HttpPut]
    [ProducesResponseType(204)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(SetConnectionBrokerAPISettingsProc), "__AllParameterSets")]
    public void Update([InputModel] SetConnectionBrokerAPISettingsProcModel procModel, [BindFromQuery] uint siteId)
    {
    }

    #endregion
}
