/*
 * Declares two GET endpoints under api/AVD/CustomHost that list AVD custom hosts for a provider.
 * Both action bodies are empty, so each action is described wholly by its attributes:
 * GetAVDCustomHostProcModel paired with GetAVDCustomHostProc, the "__AllParameterSets" set, and a
 * documented 200 response carrying an AVDCustomHost array.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes.AVDProc.AVDCustomHostProc;
using System;
using System.Collections.Generic;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/AVD/CustomHost")]
    [RASGroupController("0-Infrastructure/AVD", "Custom Host")]
    [ApiController]
    public class AVDCustomHostController : RASBaseController
    {
        public AVDCustomHostController(IHeaderService headerService) : base(headerService)
        {
        }

        #region List Custom Host


        /// <summary>
        /// The two list actions share the same model, process and parameter set; they differ only
        /// in the route suffix and in the boolean passed to BindFromController beside the
        /// ShowHostsInHostPool name, which is false on this base route and true on the All route.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(AVDCustomHost[]))]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(GetAVDCustomHostProcModel), typeof(GetAVDCustomHostProc), "__AllParameterSets")]
        [BindFromController(false, nameof(GetAVDCustomHostProcModel.ShowHostsInHostPool))]
        public void ListOfCustomHostsNotInHostPool([BindFromQuery("")] uint providerId)
        { }

        [HttpGet("All")]
        [ProducesResponseType(200, Type = typeof(AVDCustomHost[]))]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(GetAVDCustomHostProcModel), typeof(GetAVDCustomHostProc), "__AllParameterSets")]
        [BindFromController(true, nameof(GetAVDCustomHostProcModel.ShowHostsInHostPool))]
        public void ListOfAllCustomHosts([BindFromQuery("")] uint providerId)
        { }
        #endregion
    }
}
