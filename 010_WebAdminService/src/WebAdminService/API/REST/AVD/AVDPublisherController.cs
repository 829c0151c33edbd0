/*
 * Lists AVD publishers at GET api/AVD/Publisher for a provider and location. The empty action
 * relies on RASOperation pairing GetAVDPublisherProcModel with GetAVDPublisherProc under
 * "__AllParameterSets".
 */
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes.AVDProc.AVDPublisherProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST.AVD;

[Route("api/AVD/Publisher")]
[RASGroupController(defaultGroup: "0-Infrastructure/AVD", subGroup: "Publisher")]
[ApiController]
public class AVDPublisherController : RASBaseController
{
    public AVDPublisherController(IHeaderService headerService) : base(headerService)
    {
    }

    /// <summary>
    /// providerId and location arrive through BindFromQuery. These are the same two filters the
    /// offer listing takes before adding a publisher, while the location listing needs providerId
    /// alone.
    /// </summary>
    [HttpGet]
    [ProducesResponseType(200, Type = typeof(AVDPublisher[]))]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [RASOperation(typeof(GetAVDPublisherProcModel), typeof(GetAVDPublisherProc), "__AllParameterSets")]
    public void ListOfPublisher([BindFromQuery()] uint providerId, [BindFromQuery()] string location)
    {
    }
}
