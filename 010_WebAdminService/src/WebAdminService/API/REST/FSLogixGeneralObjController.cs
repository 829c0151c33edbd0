/*
 * Declares, as an abstract base, the read and update endpoints for an FSLogix container's general
 * settings at {id}/FSLogix/General. The action bodies are empty, so each action's work is given
 * only by its attributes.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASAdminEngine.Core.OutputModels.UserProfile.FSLogix;
using RASAdminEngine.Processes.FSLogixProc;
using System;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Without its own [Route], these routes are relative and take their prefix from a deriving
    /// controller. IgnoreApi keeps them out of API explorer output.
    /// </summary>
    [BindFromController(true, "GeneralSettings")]
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class FSLogixGeneralObjController : RASBaseController
    {
        public FSLogixGeneralObjController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Retrieves the general settings from the specified fslogix container
        /// </summary>
        /// <param name="id">The container Id</param>
        [HttpGet("{id}/FSLogix/General")]
        [ProducesResponseType(200, Type = typeof(FSLogixGeneralSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixProcModel), typeof(GetFSLogixProc), "Id")]
        public void GetGeneral(uint id)
        {
        }

        /// <summary>
        /// Writes use the "Id-General" parameter set, while the read above uses plain "Id". The new
        /// settings arrive in the body through [InputModel], and id comes from the route.
        /// </summary>
        [HttpPut("{id}/FSLogix/General")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetFSLogixProc), "Id-General", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void UpdateGeneral([InputModel] SetFSLogixGeneralSettingsProcModel procModel, uint id)
        { 
        }
    }

}
