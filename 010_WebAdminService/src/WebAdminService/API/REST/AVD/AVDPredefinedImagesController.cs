/*
 * Lists the predefined AVD VM images at GET api/AVD/PredefinedImages. RASOperation declares the
 * work through GetAVDPredefinedImagesProcModel and GetAVDPredefinedImagesProc under
 * "__AllParameterSets", and the action body stays empty.
 */
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes.AVDProc.AVDPredefinedImageProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.AVD;

[Route("api/AVD/PredefinedImages")]
[RASGroupController(defaultGroup: "0-Infrastructure/AVD", subGroup: "PredefinedImages")]
[ApiController]
public class AVDPredefinedImagesController : RASBaseController
{
    public AVDPredefinedImagesController(IHeaderService headerService) : base(headerService)
    {
    }

    /// <summary>
    /// Takes no parameters and documents 404 instead of 400, unlike the other list routes in this
    /// folder, which all accept query filters.
    /// </summary>
    [HttpGet]
    [ProducesResponseType(200, Type = typeof(AVDPredefinedVMImage[]))]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    [RASOperation(typeof(GetAVDPredefinedImagesProcModel), typeof(GetAVDPredefinedImagesProc), "__AllParameterSets")]
    public void List()
    {
    }
}
