/*
 * Adds, lists and removes the assignments of a single AVD host pool at
 * api/AVD/HostPool/{id}/Assignment. Every action body is empty. Each RASOperation attribute
 * declares the work: it names the process type, adds a model type for Get, and uses the parameter
 * set name "Id" in all three cases.
 */
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes.AVDProc.AVDHostPoolProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.AVD;

[Route("api/AVD/HostPool")]
[RASGroupController(defaultGroup: "0-Infrastructure/AVD/Host Pool", subGroup: "Assignment")]
[ApiController]
public class AVDHostPoolAssignmentController : RASBaseController
{

    public AVDHostPoolAssignmentController(IHeaderService headerService) : base(headerService)
    {
    }


    /// <summary>
    /// The procedure model comes through the custom InputModel binding and id comes from the route
    /// segment. ProducesResponseType entries such as 409 only describe responses for API metadata
    /// and do not produce them.
    /// </summary>
    [HttpPost("{id}/Assignment")]
    [ProducesResponseType(201)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [ProducesResponseType(409)]
    [RASOperation(typeof(AddAVDHostPoolAssignmentProc), "Id")]
    public void Add([InputModel] AddAVDHostPoolAssignmentProcModel procModel, uint id)
    {
    }

    /// <summary>
    /// Unlike Add and Remove, Get takes no input model, so RASOperation names
    /// GetAVDHostPoolAssignmentProcModel as the model type directly.
    /// </summary>
    [HttpGet("{id}/Assignment")]
    [ProducesResponseType(200, Type = typeof(List<RASAdminEngine.Core.OutputModels.AVD.Assignment>))]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(GetAVDHostPoolAssignmentProcModel), typeof(GetAVDHostPoolAssignmentProc), "Id")]
    public void Get(uint id)
    {
    }

    /// <summary>
    /// The DELETE uses the same route template as POST and GET, so the HTTP verb alone selects this
    /// action.
    /// </summary>
    [HttpDelete("{id}/Assignment")]
    [ProducesResponseType(204)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(RemoveAVDHostPoolAssignmentProc), "Id")]
    public void Remove([InputModel] RemoveAVDHostPoolAssignmentProcModel procModel, uint id)
    {
    }

}
