/*
 * Publishes the FSLogix general-settings actions inherited from FSLogixGeneralObjController for
 * VDI host pools, binding FSLogixServerObjType.VDIServer as the target server type.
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
    /// Shares the api/VDI/HostPool prefix with the other host-pool controllers, including the
    /// FSLogix Office and Profile ones, so inherited action paths must not overlap.
    /// </summary>
    [Route("api/VDI/HostPool")]
    [ApiController]
    [RASGroupController("0-Infrastructure/VDI/Host Pool/FSLogix", "General Settings")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<FSLogixServerObjType>(FSLogixServerObjType.VDIServer)]
    public class VDIHostPoolFSLogixGeneralController : FSLogixGeneralObjController
    {
        public VDIHostPoolFSLogixGeneralController(IHeaderService headerService) : base(headerService) { }
    }
}
