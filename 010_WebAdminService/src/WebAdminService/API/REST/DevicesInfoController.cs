/*
 * Exposes a single GET at api/DevicesInfo that returns device information for the farm of a given
 * site. The empty action body leaves the request to its RASOperation attribute, which names the
 * devices-info model, its process and the all-parameter-sets member.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.DevicesInfoProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [ApiController]
    [RASGroupController("2-Site settings", "Device Information")]
    public class DevicesInfoController : RASBaseController
    {

        public DevicesInfoController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Get Devices Info for RAS Farm
        /// </summary>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(DevicesInfo[]))]
        [ProducesResponseType(401)]
        [RASOperation(typeof(GetDevicesInfoProcModel), typeof(GetDevicesInfoProc), nameof(GetDevicesInfoProcModel.__AllParameterSets))]
        public void Get([FromQuery] uint siteId) { }
    }
}
