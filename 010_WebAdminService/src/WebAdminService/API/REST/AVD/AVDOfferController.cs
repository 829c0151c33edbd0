/*
 * Lists AVD offers at GET api/AVD/Offer for a given provider, location and publisher. The action
 * body is empty, and the work is declared by RASOperation, which pairs GetAVDOfferProcModel with
 * GetAVDOfferProc under "__AllParameterSets".
 */
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes.AVDProc.AVDOfferProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST.AVD;

[Route("api/AVD/Offer")]
[RASGroupController(defaultGroup: "0-Infrastructure/AVD", subGroup: "Offer")]
[ApiController]
public class AVDOfferController : RASBaseController
{
    public AVDOfferController(IHeaderService headerService) : base(headerService)
    {
    }

    /// <summary>
    /// All three filters come from the query through BindFromQuery. The offer listing takes the
    /// providerId and location that the publisher listing uses, plus a publisher string.
    /// </summary>
    [HttpGet]
    [ProducesResponseType(200, Type = typeof(AVDOffer[]))]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [RASOperation(typeof(GetAVDOfferProcModel), typeof(GetAVDOfferProc), "__AllParameterSets")]
    public void ListOfOffer([BindFromQuery()] uint providerId, [BindFromQuery()] string location, [BindFromQuery()] string publisher)
    {
    }
}
