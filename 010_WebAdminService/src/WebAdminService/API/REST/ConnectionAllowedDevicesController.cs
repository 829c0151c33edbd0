using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.ConnectionProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Controller representing the Allowed devices setting.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("2-Site settings/Connection and Authentication", "Allowed Devices")]
    [ApiController]
    public class ConnectionAllowedDevicesController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionAllowedDevicesController"/> class.
        /// </summary>
        /// <param name="headerService">A header service to extract settings.</param>
        public ConnectionAllowedDevicesController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Returns Connection Allowed Devices settings of the specific site.
        /// </summary>
        /// <param name="SiteId">Site Id.</param>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(RASAllowedDevicesSetting[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAllowedDevicesSettingProcModel), typeof(GetAllowedDevicesSettingProc), "__AllParameterSets")]
        public void GetBySite([BindFromQuery] uint SiteId)
        {
        }

        /// <summary>
        /// Set Connection Allowed Devices settings of the specific site.
        /// </summary>
        /// <param name="SiteId">Site Id.</param>
        /// <param name="procModel">Allowed Devices settings.</param>
        [HttpPut]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetAllowedDeviceSettingProc), "__AllParameterSets")]
        public void Set([InputModel] SetAllowedDeviceSettingProcModel procModel, [BindFromQuery] uint SiteId)
        {
        }
    }
}
