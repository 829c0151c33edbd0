/*
 * Exposes Connection Broker REST endpoints under api/ConnectionBroker; ASP.NET Core fills the
 * [controller] token with the class name minus its Controller suffix. Every action body is empty,
 * so attributes describe each endpoint entirely. These attributes give the HTTP verb and route
 * template and the documented status codes. A RASOperation attribute names a proc type, sometimes
 * preceded by a proc model type, plus the key that identifies the target: Server or Id. Inputs
 * come from route ids, BindFromQuery query values, InputModel bodies and, for passwords, request
 * headers. The constructor only passes the header service on to RASBaseController.
 */
using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.ConnectionBrokerProc;

namespace WebAdminService.API.REST;

/// <summary>
/// GetBySite keys its operation on Server and also takes SiteId from the query, while Get and every
/// mutating action except Create key on the route id. Create takes noInstall, noRestart and
/// noFireWallRules as nullable booleans, and Remove takes noUninstall the same way, so an omitted
/// query value stays null rather than becoming false. Both read the username from the query but the
/// password from a header. GenerateAPIToken is the only action that also carries
/// BindFromController, given true and its own name.
/// </summary>
[ApiController]
[Route("api/[controller]")]
[RASGroupController("0-Infrastructure/Connection Brokers", "0-Basic Operations")]
public class ConnectionBrokerController(IHeaderService headerService) : RASBaseController(headerService)
{
    #region Get

    /// <summary>
    /// Get Connection Broker servers for a site
    /// </summary>
    [HttpGet]
    [ProducesResponseType(200, Type = typeof(ConnectionBroker[]))]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(GetConnectionBrokerProcModel), typeof(GetConnectionBrokerProc), "Server")]
    public void GetBySite([BindFromQuery] uint SiteId, [BindFromQuery] string Server)
    {
    }

    /// <summary>
    /// Get Connection Broker information
    /// </summary>
    [HttpGet("{id}")]
    [ProducesResponseType(200, Type = typeof(ConnectionBroker))]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(GetConnectionBrokerProcModel), typeof(GetConnectionBrokerProc), "Id")]
    public void Get(uint id)
    {
    }

    #endregion
    #region Set

    /// <summary>
    /// Create a new Connection Broker
    /// </summary>
    [HttpPost]
    [ProducesResponseType(201, Type = typeof(ConnectionBroker))]
    [ProducesResponseType(401)]
    [ProducesResponseType(409)]
    [RASOperation(typeof(NewConnectionBrokerProc), "Server")]
    public void Create([InputModel] NewConnectionBrokerProcModel procModel, [BindFromQuery] bool? noInstall, [BindFromQuery] string username, [FromHeader] string password, [BindFromQuery] bool? noRestart, [BindFromQuery] bool? noFireWallRules)
    {
    }

    /// <summary>
    /// Update Connection Broker settings
    /// </summary>
    [HttpPut("{id}")]
    [ProducesResponseType(204)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(SetConnectionBrokerProc), "Id")]
    public void Set([InputModel] SetConnectionBrokerProcModel procModel, uint id)
    {
    }

    /// <summary>
    /// Remove a Connection Broker
    /// </summary>
    [HttpDelete("{id}")]
    [ProducesResponseType(204)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(RemoveConnectionBrokerProcModel), typeof(RemoveConnectionBrokerProc), "Id")]
    public void Remove([BindFromQuery] bool? noUninstall, [BindFromQuery] string username, [FromHeader] string password, uint id)
    {
    }

    /// <summary>
    /// Set Connection Broker priority
    /// </summary>
    [HttpPut("{id}/priority")]
    [ProducesResponseType(204)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(SetConnectionBrokerPriorityProc), "Id")]
    public void SetPriority([InputModel] SetConnectionBrokerPriorityProcModel procModel, uint id)
    {
    }

    /// <summary>
    /// Promote Connection Broker to primary
    /// </summary>
    [HttpPost("{id}/promote")]
    [ProducesResponseType(404)]
    [ProducesResponseType(401)]
    [ProducesResponseType(204)]
    [RASOperation(typeof(InvokeConnectionBrokerPromoteProc), "Id")]
    public void PromoteToPrimary([InputModel] InvokeConnectionBrokerPromoteProcModel procModel, uint id)
    {
    }

    /// <summary>
    /// Generate an API token for the Connection Broker
    /// </summary>
    [HttpPost("{id}/GenerateAPIToken")]
    [ProducesResponseType(404)]
    [ProducesResponseType(401)]
    [ProducesResponseType(204)]
    [RASOperation(typeof(InvokeConnectionBrokerProc), "Id")]
    [BindFromController(true, "GenerateAPIToken")]
    public void GenerateAPIToken([InputModel] InvokeConnectionBrokerProcModel procModel, uint id)
    {
    }

    #endregion
}
