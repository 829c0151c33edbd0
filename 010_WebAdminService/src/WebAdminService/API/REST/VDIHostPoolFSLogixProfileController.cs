/*
 * Publishes the FSLogix profile container actions inherited from FSLogixProfileObjController for
 * VDI host pools, with FSLogixServerObjType.VDIServer bound as the server type.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.FSLogixProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// The three FSLogix host-pool controllers bind the same VDIServer value and route and differ
    /// only in base class and group label.
    /// </summary>
    [Route("api/VDI/HostPool")]
    [ApiController]
    [RASGroupController("0-Infrastructure/VDI/Host Pool/FSLogix", "Profile Container")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<FSLogixServerObjType>(FSLogixServerObjType.VDIServer)]
    public class VDIHostPoolFSLogixProfileController : FSLogixProfileObjController
    {
        public VDIHostPoolFSLogixProfileController(IHeaderService headerService) : base(headerService) { }
    }
}
