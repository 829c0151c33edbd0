namespace WebAdminService.API.REST
{
    using Core;
    using Core.Attributes;
    using Core.Filters;
    using Core.Interfaces;
    using Core.Models;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Options;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Processes.PubPreferredRouteProc;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Controller to manage preferred routes for publishing items.
    /// </summary>
    [Route("api/PubItems")]
    [RASGroupController("3-Publishing", "Preferred Routes")]
    [ApiController]
    public class PubPreferredRouteController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the controller.
        /// </summary>
        /// <param name="headerService">Header service</param>
        public PubPreferredRouteController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Add a preferred route for a publishing item.
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="id">Publishing item id</param>
        [HttpPost("{id}/PreferredRoute")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [ProducesResponseType(StatusCodes.Status409Conflict)]
        [RASOperation(typeof(AddPubItemPreferredRouteProc), "Id")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Create([InputModel]
                                     AddPubItemPreferredRouteProcModel procModel,
                                     UInt32 id)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Get the preferred routes for a publishing item.
        /// </summary>
        /// <param name="id">Publishing item id</param>
        [HttpGet("{id}/PreferredRoute")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(List<PubPreferredRoute>))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(GetPubItemPreferredRouteProcModel), ProcType = typeof(GetPubItemPreferredRouteProc), LogProperty = "Id")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Get(UInt32 id)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Set the properties of a preferred route for a publishing item.
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="id">Publishing item id</param>
        /// <param name="preferredRouteId">Publishing preferred route id</param>
        [HttpPut("{id}/PreferredRoute/{preferredRouteId}")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [ProducesResponseType(StatusCodes.Status409Conflict)]
        [RASOperation(typeof(SetPubItemPreferredRouteProc), "Id")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Set([InputModel]
                                     SetPubItemPreferredRouteProcModel procModel,
                                     UInt32 id,
                                     UInt32 preferredRouteId)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Remove a preferred route for a publishing item.
        /// </summary>
        /// <param name="id">Publishing item id</param>
        /// <param name="preferredRouteId">Publishing preferred route id</param>
        [HttpDelete("{id}/PreferredRoute/{preferredRouteId}")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(RemovePubItemPreferredRouteProcModel), ProcType = typeof(RemovePubItemPreferredRouteProc), LogProperty = "Id")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Remove(UInt32 id, UInt32 preferredRouteId)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }
    }

}
