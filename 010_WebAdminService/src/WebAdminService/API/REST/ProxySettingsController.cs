/*
 * Reads and writes the proxy settings of a site at api/ProxySettings, with siteId taken from the
 * query string in both actions. The read runs GetProxySettingsProc with GetProxySettingsProcModel,
 * and the write runs SetProxySettingsProc with a model read through InputModel.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SettingsProc;

using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [RASGroupControllerAttribute("2-Site settings", "Proxy")]
    [Route("api/[controller]")]
    [ApiController]
    public class ProxySettingsController : RASBaseController
    {
        public ProxySettingsController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// RASOperation receives no property name string here; siteId is the only input.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(RASProxySettings))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetProxySettingsProcModel), typeof(GetProxySettingsProc))]
        public void Get([BindFromQuery]uint siteId) //returns RASProxySettings
        {
        }

        /// <summary>
        /// The write passes only the process type to RASOperation, because its model arrives
        /// through InputModel.
        /// </summary>
        [HttpPut]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetProxySettingsProc))]
        public void Set([InputModel]SetProxySettingsProcModel procModel, [BindFromQuery]uint siteId)
        {
        }



    }
}
