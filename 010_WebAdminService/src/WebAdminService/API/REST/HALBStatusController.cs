/*
 * Reports the status of HALB virtual servers, either for one server by id or for servers matched
 * by name and site. Both empty-bodied actions run GetHALBStatusProc with GetHALBStatusProcModel
 * and differ only in whether the RASOperation attribute names the Id or the Name parameter.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.HALBProc;
using System.Diagnostics.CodeAnalysis;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// This shares the literal api/HALB prefix with the other HALB controllers. The fixed segment
    /// status takes precedence over HALBController's {id} template, and {id}/status needs an extra
    /// segment, so neither clashes with GET api/HALB/{id}.
    /// </summary>
    [Route("api/HALB")]
    [RASGroupController("0-Infrastructure/HALBs", "Status")]
    [ApiController]
    [SuppressMessage("ApiDesign", "RS0016:Add public types and members to the declared API")]
    public class HALBStatusController : RASBaseController
    {        
        public HALBStatusController(IHeaderService headerService) : base(headerService)
        {
        }

        // GET: HALB/{id}/status
        [ProducesResponseType(typeof(HALBVirtualServerStatus), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetHALBStatusProcModel), typeof(GetHALBStatusProc), nameof(GetHALBStatusProcModel.Id))]
        [HttpGet("{id}/status")]
        public void GetHALBStatusById(uint id)
        { }

        // GET: HALB/status/?name={Name}
        [ProducesResponseType(typeof(HALBVirtualServerStatus[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetHALBStatusProcModel), typeof(GetHALBStatusProc), nameof(GetHALBStatusProcModel.Name))]
        [HttpGet("status")]
        public void GetHALBStatusByName([BindFromQuery]string Name, [BindFromQuery] uint SiteId)
        { }
    }
}
