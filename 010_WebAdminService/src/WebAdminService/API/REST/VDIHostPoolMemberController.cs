/*
 * Exposes REST routes under api/VDI/HostPool/{vdiHostPoolId}/Members to list, fetch, add and
 * remove members of a VDI host pool. Every action body is empty, so what each request does is
 * declared only by its attributes: the route, the documented status codes and a RASOperation
 * naming proc types plus "Id".
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.VDIHostPoolProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/VDI/HostPool")]
    [RASGroupController("0-Infrastructure/VDI/Host Pool", "Members")]
    [ApiController]
    public class VDIHostPoolMemberController : RASBaseController
    {
        /// <summary>
        /// Hands the header service to the base controller; this class keeps no state of its own.
        /// </summary>
        public VDIHostPoolMemberController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// The list and single-member routes name the same proc model and proc; they differ in the
        /// {id} segment and the documented array versus single result.
        /// </summary>
        [HttpGet("{vdiHostPoolId}/Members")]
        [ProducesResponseType(200, Type = typeof(VDIHostPoolMember[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetVDIHostPoolMemberProcModel), typeof(GetVDIHostPoolMemberProc), "Id")]
        public void ListMembers(uint vdiHostPoolId) 
        {
        }

        [HttpGet("{vdiHostPoolId}/Members/{id}")]
        [ProducesResponseType(200, Type = typeof(VDIHostPoolMember))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetVDIHostPoolMemberProcModel), typeof(GetVDIHostPoolMemberProc), "Id")]
        public void GetMember(uint vdiHostPoolId, uint id) 
        {
        }

        [HttpPost("{vdiHostPoolId}/Members")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(AddVDIHostPoolMemberProc), "Id")]
        public void CreateMember([InputModel] AddVDIHostPoolMemberProcModel procModel, 
                                 uint vdiHostPoolId, 
                                 [BindFromQuery] bool? noInstall, 
                                 [BindFromQuery] string? username,
                                 [FromHeader] string? password) 
        {
        }

        [HttpDelete("{vdiHostPoolId}/Members/{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveVDIHostPoolMemberProcModel), typeof(RemoveVDIHostPoolMemberProc), "Id")]
        public void RemoveMember(uint vdiHostPoolId, uint id) 
        {
        }
    }
}
