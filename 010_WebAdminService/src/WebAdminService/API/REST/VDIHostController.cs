/*
 * Serves REST endpoints under api/Provider that list, fetch and remove VDI hosts and cancel a
 * host's schedule. Each action has a RASOperation attribute that pairs a process model type with a
 * process type and a parameter set name. Only the site listing has a body: it takes the base
 * controller's CurrentModel, sets the template id and runs GetVDIHostProc itself, while the other
 * actions have empty bodies.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.VDIHostProc;
using System;
using System.Threading.Tasks;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST;

[ApiController]
[Route("api/Provider")]
[RASGroupController("0-Infrastructure/VDI/Host", "0-Basic Operations")]
public class VDIHostController : RASBaseController
{
    public VDIHostController(IHeaderService headerService) : base(headerService) { }

    [HttpGet("VM/VDIHost")]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(VDIHost[]))]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [RASOperation(typeof(GetVDIHostProcModel), 
                  typeof(GetVDIHostProc), 
                  "__AllParameterSets", 
                  OverrideExecuteProcess = false)]
    public async Task<IActionResult> GetVDIHostsBySite([BindFromQuery] UInt32 SiteId, [BindFromQuery] UInt32? VDITemplateId, [BindFromQuery] string User)
    {
        // The cast throws InvalidCastException if CurrentModel holds another type, so it must
        // match the model type named in this action's RASOperation attribute.
        var procModel = (GetVDIHostProcModel)CurrentModel;
        // A request without VDITemplateId sends 0 to the process. For example, omitting it or
        // passing nothing gives VDITemplateId = 0.
        procModel.VDITemplateId = VDITemplateId ?? 0;
        var res = await ProcessRequest<GetVDIHostProc>(procModel);

        // The process result is returned as-is with status 200.
        return Ok(res);
    }

    [HttpGet("{providerId}/VM/VDIHost")]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(VDIHost[]))]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [RASOperation(typeof(GetVDIHostProcModel),
                  typeof(GetVDIHostProc),
                  nameof(GetVDIHostProcModel.ProviderId))]
    public void GetVDIHostsByProvider(UInt32 providerId) { }

    [HttpGet("{providerId}/VM/{id}/VDIHost")]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(VDIHost))]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [RASOperation(typeof(GetVDIHostProcModel),
                  typeof(GetVDIHostProc),
                  "HostWithDesktopId",
                  ForceParameterSetName = true)]
    public void GetVDIHost(UInt32 providerId, string id) { }

    [HttpDelete("{providerId}/VM/{id}/VDIHost")]
    [ProducesResponseType(StatusCodes.Status204NoContent)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [RASOperation(typeof(RemoveVDIHostProcModel),
                  typeof(RemoveVDIHostProc),
                  nameof(RemoveVDIHostProcModel.Id))]
    public void Remove([BindFromQuery]Boolean? noUninstall, [BindFromQuery]string username, [FromHeader]string password, UInt32 providerId, string id) { }
    
    [HttpPost("{providerId}/VM/{id}/VDIHost/CancelSchedule")]
    [ProducesResponseType(StatusCodes.Status204NoContent)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [RASOperation(typeof(InvokeVDIHostProcModel),
                  typeof(InvokeVDIHostProc),
                  "HostWithDesktopId")]
    [BindFromController<VDICommand>(VDICommand.CancelSchedule)]
    public void CancelScheduleVDIHost(UInt32 providerId, string id) { }
}
