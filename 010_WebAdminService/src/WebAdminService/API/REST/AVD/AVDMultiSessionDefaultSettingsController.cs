/*
 * Exposes the basic operations inherited from AVDDefaultSettingsController for the AVD
 * multi-session default settings under /api/AVD/DefaultSettings/MultiSession, declaring no actions
 * here.
 */
using RASAdminEngine.Processes.AVDProc.AVDHostPoolProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.AVD;

[Route("/api/AVD/DefaultSettings/MultiSession")]
[ApiController]
[RASGroupController(defaultGroup: "0-Infrastructure/AVD/1-Default settings/Multi Session", subGroup: "0-Basic Operations")]
[ApiExplorerSettings(IgnoreApi = false)]
[BindFromController<AVDDefObjType>(AVDDefObjType.AVDMultiSessionDefaultSettings)]
public class AVDMultiSessionDefaultSettingsController : AVDDefaultSettingsController
{
    public AVDMultiSessionDefaultSettingsController(IHeaderService headerService) : base(headerService)
    {

    }
}
