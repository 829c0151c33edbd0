/*
 * Reads and updates the auto-promotion settings of Connection Brokers for a site. The GET maps to
 * GetConnectionBrokerAutoPromotionSettingsProc and its model, and returns a
 * ConnectionBrokerAutoPromotion. The PUT maps to SetConnectionBrokerAutoPromotionSettingsProc and
 * takes a model marked InputModel together with a siteId query value. Neither method has code of
 * its own, so any change in behaviour belongs in the attributes or in the named process types.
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
/// The update declares only 204, 401 and 404 results, which means a successful PUT is documented as
/// returning no body.
/// </summary>
[ApiController]
[Route("api/[controller]")]
[RASGroupController("0-Infrastructure/Connection Brokers", "Auto Promotion")]
public class ConnectionBrokerAutoPromotionController(IHeaderService headerService) : RASBaseController(headerService)
{
    #region Get

    /// <summary>
    /// Get auto-promotion settings
    /// </summary>
    [HttpGet]
    [ProducesResponseType(200, Type = typeof(ConnectionBrokerAutoPromotion))]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(GetConnectionBrokerAutoPromotionSettingsProcModel), typeof(GetConnectionBrokerAutoPromotionSettingsProc), "__AllParameterSets")]
    public void Get([BindFromQuery] uint siteId)
    {
    }

    #endregion
    #region Set

    /// <summary>
    /// Update auto-promotion settings
    /// </summary>
    [HttpPut]
    [ProducesResponseType(204)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(SetConnectionBrokerAutoPromotionSettingsProc), "__AllParameterSets")]
    public void Update([InputModel] SetConnectionBrokerAutoPromotionSettingsProcModel procModel, [BindFromQuery] uint siteId)
    {
    }

    #endregion
}
