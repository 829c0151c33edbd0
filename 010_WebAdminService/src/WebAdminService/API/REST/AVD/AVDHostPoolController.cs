/*
 * Serves the basic AVD host pool routes under api/AVD/HostPool (list, get, create, add existing,
 * update and remove) plus a repair action. Every action body is empty, and each RASOperation
 * attribute declares what runs. The attribute pairs a process type, sometimes with a model type,
 * with a parameter set name, so several routes reuse one process under different parameter sets.
 */
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.AVDProc.AVDHostPoolProc;
using RASAdminEngine.Processes.FSLogixProc;
using RASAdminEngine.Processes.HostPoolProc;
using RASAdminEngine.Processes.InvokeActionsProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST.AVD;

[Route("api/AVD/HostPool")]
[RASGroupController(defaultGroup: "0-Infrastructure/AVD/Host Pool", subGroup: "0-Basic Operations")]
[ApiController]
public class AVDHostPoolController : RASBaseController
{
    public AVDHostPoolController(IHeaderService headerService) : base(headerService)
    {
    }

    /// <summary>
    /// List and Get use the same model and process and differ only in parameter set: "Name" here,
    /// "Id" for Get. Both name and siteId arrive through the custom BindFromQuery binding.
    /// </summary>
    [HttpGet]
    [ProducesResponseType(200, Type = typeof(AVDHostPool[]))]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [RASOperation(typeof(GetAVDHostPoolProcModel), typeof(GetAVDHostPoolProc), "Name")]
    public void List(
        [BindFromQuery()] string name,
        [BindFromQuery()] uint siteId)
    {
    }

    [HttpGet("{id}")]
    [ProducesResponseType(200, Type = typeof(AVDHostPool))]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [RASOperation(typeof(GetAVDHostPoolProcModel), typeof(GetAVDHostPoolProc), "Id")]
    public void Get(uint id)
    {
    }

    /// <summary>
    /// Create and AddExistingHostPool both run NewAVDHostPoolProc. The parameter set ("NewHostPool"
    /// or "ExistingHostPool") and the input model type tell the two routes apart.
    /// </summary>
    [HttpPost()]
    [ProducesResponseType(201, Type = typeof(AVDHostPool))]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [RASOperation(typeof(NewAVDHostPoolProc), "NewHostPool")]
    public void Create([InputModel] NewAVDHostPoolProcModel procModel)
    {            
    }

    [HttpPost("Existing")]
    [ProducesResponseType(201, Type = typeof(AVDHostPool))]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [RASOperation(typeof(NewAVDHostPoolProc), "ExistingHostPool")]
    public void AddExistingHostPool([InputModel] ExistingAVDHostPoolProcModel procModel)
    {
    }

    /// <summary>
    /// Remove takes no input model. RASOperation supplies RemoveAVDHostPoolProcModel as the model
    /// type, and the pool is identified only by the route id.
    /// </summary>
    [HttpDelete("{id}")]
    [ProducesResponseType(204)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [RASOperation(typeof(RemoveAVDHostPoolProcModel), typeof(RemoveAVDHostPoolProc), "Id")]
    public void Remove(uint id)
    {
    }

    /// <summary>
    /// This is the only action here that sets ForceParameterSetName and ReuseParameterSetName to
    /// true, and the only one documenting both 400 and 404.
    /// </summary>
    [HttpPut("{id}")]
    [ProducesResponseType(204)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(SetAVDHostPoolProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
    public void Update([InputModel] SetAVDHostPoolProcModel procModel, uint id)
    {
    }

    /// <summary>
    /// The action-level BindFromController attaches RepairObjType.AVDHostPool to this action alone.
    /// InvokeRepairProc comes from the shared InvokeActionsProc namespace rather than an AVD one,
    /// and siteId comes from the query.
    /// </summary>
    [HttpPost("{id}/Repair")]
    [ProducesResponseType(204)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(InvokeRepairProcModel), typeof(InvokeRepairProc), "__AllParameterSets")]
    [BindFromController<RepairObjType>(RepairObjType.AVDHostPool)]
    public void RepairAVDHostPool(uint id, [BindFromQuery()] uint siteId)
    {
    }
}
