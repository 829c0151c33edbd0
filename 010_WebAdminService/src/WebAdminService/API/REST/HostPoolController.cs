/*
 * Declares two host-pool commands, recreating hosts and creating hosts, as POST actions on
 * {id}/RecreateHosts and {id}/CreateHosts. Both run InvokeHostPoolProc with
 * InvokeHostPoolProcModel keyed by Id. The BindFromController attribute supplies the HostPoolCmd
 * value that tells them apart. CreateHosts also accepts an optional noOfHostsToCreate query value.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.HostPoolProc;
using System.Diagnostics.CodeAnalysis;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// The class is abstract, hidden from API exploration and has no Route of its own. Its relative
    /// templates therefore gain a URL prefix only through a concrete subclass.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]

    [SuppressMessage("ApiDesign", "RS0016:Add public types and members to the declared API")]
    public abstract class HostPoolController : RASBaseController
    {
        /// <summary>
        /// Only forwards the header service to RASBaseController.
        /// </summary>
        public HostPoolController(IHeaderService headerService) : 
            base(headerService)
        {
        }

        // POST: HostPool/{Id}/RecreateHosts
        [RASOperation(typeof(InvokeHostPoolProcModel), typeof(InvokeHostPoolProc), nameof(InvokeHostPoolProcModel.Id))]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [BindFromController<HostPoolCmd>(HostPoolCmd.RecreateHosts)]
        [HttpPost("{id}/RecreateHosts")]
        public void RecreateHosts(uint id)
        { }

        // POST: HostPool/{Id}/CreateHosts
        [RASOperation(typeof(InvokeHostPoolProcModel), typeof(InvokeHostPoolProc), nameof(InvokeHostPoolProcModel.Id))]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [BindFromController<HostPoolCmd>(HostPoolCmd.CreateHosts)]
        [HttpPost("{id}/CreateHosts")]
        public void CreateHosts(uint id, [BindFromQuery] uint? noOfHostsToCreate)
        { }
    }
}
