/*
 * Lists, sets and removes VDI persistent host assignments under the api/Provider route. The three
 * actions have empty bodies. Each RASOperation attribute names the engine process type and any
 * model type used for the call. Set and Remove address one VM through a provider ID in the path.
 * List takes only a site ID from the query.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Processes.VDIHostProc;
using System;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST;

[ApiController]
[Route("api/Provider")]
[RASGroupController("0-Infrastructure/VDI/Host", "Assignment")]
public class VDIHostAssignmentController : RASBaseController
{
    public VDIHostAssignmentController(IHeaderService headerService) : base(headerService) { }

    /// <summary>
    /// The full path is GET api/Provider/VM/VDIHost/Assignment, with no provider or VM segment, so
    /// siteId is the only input.
    /// </summary>
    [HttpGet("VM/VDIHost/Assignment")]
    [ProducesResponseType(StatusCodes.Status204NoContent)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [RASOperation(typeof(GetVDIPersistentHostProcModel),
                  typeof(GetVDIPersistentHostProc),
                  "Id")]
    public void List([BindFromQuery]UInt32 siteId) { }

    /// <summary>
    /// With [ApiController], providerId and vmId are inferred from route values because they match
    /// the {providerId} and {vmId} template segments. The body binds to the model through
    /// InputModel.
    /// </summary>
    [HttpPut("{providerId}/VM/{vmId}/VDIHost/Assignment")]
    [ProducesResponseType(StatusCodes.Status204NoContent)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [RASOperation(typeof(SetVDIPersistentHostProc), "__AllParameterSets")]
    public void Set([InputModel] SetVDIPersistentHostProcModel procModel, [BindFromQuery] UInt32 siteId, UInt32 providerId, string vmId) { }

    [HttpDelete("{providerId}/VM/{vmId}/VDIHost/Assignment")]
    [ProducesResponseType(StatusCodes.Status204NoContent)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [RASOperation(typeof(RemoveVDIPersistentHostProcModel),
                  typeof(RemoveVDIPersistentHostProc),
                  "Id")]
    public void Remove([BindFromQuery]UInt32 siteId, UInt32 providerId, [BindFromQuery("vdiHostId")] string vmId) { }
}
