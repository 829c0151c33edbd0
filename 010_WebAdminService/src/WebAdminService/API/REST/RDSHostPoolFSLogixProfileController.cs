/*
 * Profile Container variant of the same pattern. Every action is inherited from
 * FSLogixProfileObjController, routed under api/RDS/HostPool and bound to
 * FSLogixServerObjType.HostPool with an empty second argument.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.FSLogixProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// 3-Infrastructure->3-RD Session Host->3-Host Pool->FSLogix->Profile Container->RDSHostPoolFSLogixProfileController
    /// </summary>
    [Route("api/RDS/HostPool")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/3-Host Pool/FSLogix", "Profile Container")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<FSLogixServerObjType>(FSLogixServerObjType.HostPool, "")]
    public class RDSHostPoolFSLogixProfileController
        : FSLogixProfileObjController
    {
        /// <summary>
        /// Hands the injected header service to the base constructor, with no further setup here.
        /// </summary>
        public RDSHostPoolFSLogixProfileController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
