/*
 * Reports the state of Connection Broker servers through two GET routes. One route takes SiteId
 * and Server from the query and is declared to return an array of ConnectionBrokerSysInfo. The
 * other takes a broker id from the path and returns a single entry. Both map to the same process
 * and model type, and they differ only in the parameter-set name given to RASOperation, "Server"
 * or "Id".
 */
using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.ConnectionBrokerProc;

namespace WebAdminService.API.REST;

/// <summary>
/// The route is fixed rather than "[controller]", so the actions resolve to
/// api/ConnectionBroker/status and api/ConnectionBroker/{id}/status.
/// </summary>
[ApiController]
[Route("api/ConnectionBroker")]
[RASGroupController("0-Infrastructure/Connection Brokers", "Status")]
public class ConnectionBrokerStatusController(IHeaderService headerService) : RASBaseController(headerService)
{

    #region Get

    /// <summary>
    /// Get status (i.e. state) of Connection Broker servers for a site
    /// </summary>
    [HttpGet("status")]
    [ProducesResponseType(typeof(ConnectionBrokerSysInfo[]), 200)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(GetConnectionBrokerStatusProcModel), typeof(GetConnectionBrokerStatusProc), "Server")]
    public void GetStatusBySite([BindFromQuery] uint SiteId, [BindFromQuery] string Server)
    {
    }

    /// <summary>
    /// Get status (i.e. state) for a Connection Broker
    /// </summary>
    [HttpGet("{id}/status")]
    [ProducesResponseType(typeof(ConnectionBrokerSysInfo), 200)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(GetConnectionBrokerStatusProcModel), typeof(GetConnectionBrokerStatusProc), "Id")]
    public void GetStatus(uint id)
    {
    }

    #endregion
}
