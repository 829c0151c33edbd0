namespace WebAdminService.API.REST
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Core;
    using Core.Attributes;
    using Core.Filters;
    using Core.Interfaces;
    using Core.Models;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Options;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Processes.PubAppProc;
    using WebAdminService.Helpers;

    /// <summary>
    /// Publishing controller to manage RDS application publishing items.
    /// </summary>
    [Route("api/PubItems")]
    [RASGroupController("3-Publishing/Applications", "RDS")]
    [ApiController]
    public class PubRDSAppServerAttrController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the controller.
        /// </summary>
        /// <param name="headerService">Header service</param>
        public PubRDSAppServerAttrController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Add a server attribute for a publishing RDS app.
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="id">Publishing RDS app id</param>
        /// <param name="serverId">Server id</param>
        [HttpPost("{id}/Apps/RDS/ServerAttr/{serverId}")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(AddPubRDSAppServerAttrProc), "Id")]
        [RASGroupOperation("Server Attributes")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Create([InputModel]
                                     AddPubRDSAppServerAttrProcModel procModel,
                                     UInt32 id,
                                     UInt32 serverId)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Get the server attribute(s) for a publishing RDS app.
        /// </summary>
        /// <param name="id">Publishing RDS app id</param>
        /// <param name="serverId">Server id</param>
        [HttpGet("{id}/Apps/RDS/ServerAttr")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(List<PubAppAttr>))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(GetPubRDSAppServerAttrProcModel), ProcType = typeof(GetPubRDSAppServerAttrProc), LogProperty = "Id")]
        [RASGroupOperation("Server Attributes")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Get(UInt32 id, [BindFromQuery("")] UInt32? serverId)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Set the properties of a server attribute for a publishing RDS app.
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="id">Publishing RDS app id</param>
        /// <param name="serverId">Server id</param>
        [HttpPut("{id}/Apps/RDS/ServerAttr/{serverId}")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetPubRDSAppServerAttrProc), "Id")]
        [RASGroupOperation("Server Attributes")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Set(
                                     [InputModel]
                                     SetPubRDSAppServerAttrProcModel procModel,
                                     UInt32 id,
                                     UInt32 serverId)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Remove a server attribute for a publishing RDS app.
        /// </summary>
        /// <param name="id">Publishing RDS app id</param>
        /// <param name="serverId">Server id</param>
        [HttpDelete("{id}/Apps/RDS/ServerAttr/{serverId}")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(RemovePubRDSAppServerAttrProcModel), ProcType = typeof(RemovePubRDSAppServerAttrProc), LogProperty = "Id")]
        [RASGroupOperation("Server Attributes")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Remove(UInt32 id, UInt32 serverId)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

    }
}
