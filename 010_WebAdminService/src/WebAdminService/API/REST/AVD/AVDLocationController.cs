/*
 * Lists the locations available for one provider at GET api/AVD/Location. The action body is
 * empty, and its work is declared by RASOperation, which pairs GetAVDLocationProcModel with
 * GetAVDLocationProc under the "__AllParameterSets" name.
 */
using Microsoft.Extensions.Options;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes.AVDProc.AVDLocationProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST.AVD;

[Route("api/AVD/Location")]
[RASGroupController(defaultGroup: "0-Infrastructure/AVD/Location", subGroup: "0-Basic Operations")]
[ApiController]
public class AVDLocationController : RASBaseController
{
    public AVDLocationController(IHeaderService headerService) : base(headerService)
    {
    }

    /// <summary>
    /// providerId is the only input and arrives through BindFromQuery. The publisher and offer
    /// listings take the same providerId together with a location.
    /// </summary>
    [HttpGet]
    [ProducesResponseType(200, Type = typeof(AVDLocation[]))]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [RASOperation(typeof(GetAVDLocationProcModel), typeof(GetAVDLocationProc), "__AllParameterSets")]
    public void ListOfProviderLocations([BindFromQuery()] uint providerId)
    {
    }
}
