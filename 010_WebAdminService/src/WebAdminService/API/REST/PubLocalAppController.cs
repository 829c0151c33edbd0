namespace WebAdminService.API.REST
{
    using System;
    using Newtonsoft.Json;
    using Core;
    using Core.Attributes;
    using Core.Filters;
    using Core.Interfaces;
    using Core.Models;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Options;
    using Microsoft.AspNetCore.Http;
    using RASAdminEngine.Core.OutputModels.Publishing.PubLocalApp;
    using RASAdminEngine.Processes.PubLocalAppProc;
    using WebAdminService.Helpers;

    /// <summary>
    /// Publishing controller to manage local application publishing items.
    /// </summary>
    [Route("api/PubItems")]
    [RASGroupController("3-Publishing/Applications", "Local")]
    [ApiController]
    public class PubLocalAppController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the controller.
        /// </summary>
        /// <param name="headerService">Header service</param>
        public PubLocalAppController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Create a new publishing local app.
        /// </summary>
        /// <param name="procModel"></param>
        [HttpPost("Apps/Local")]
        [ProducesResponseType(StatusCodes.Status201Created, Type = typeof(PubLocalApp))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status409Conflict)]
        [RASOperation(typeof(NewPubLocalAppProc))]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Create([InputModel]
                                     NewPubLocalAppProcModel procModel)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Set the properties of a publishing local app.
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="id">Publishing Local App id</param>
        [HttpPut("{id}/Apps/Local")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetPubLocalAppProc), "Id")]
        public void Set([InputModel] SetPubLocalAppProcModel procModel,
                        UInt32 id)
        {
        }

        /// <summary>
        /// Remove a publishing local app.
        /// </summary>
        /// <param name="id">Publishing Local App id</param>
        [HttpDelete("{id}/Apps/Local")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(RemovePubLocalAppProcModel), ProcType = typeof(RemovePubLocalAppProc), LogProperty = "Id")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Remove(UInt32 id)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Get a publishing local app.
        /// </summary>
        /// <param name="id">Publishing application id</param>
        [HttpGet("{id}/Apps/Local")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PubLocalApp))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(GetPubLocalAppProcModel), ProcType = typeof(GetPubLocalAppProc), LogProperty = "Id")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Get(UInt32 id)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Get publishing local apps.
        /// </summary>
        /// <param name="SiteId">Site id</param>
        [HttpGet("Apps/Local")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PubLocalApp[]))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(GetPubLocalAppProcModel), ProcType = typeof(GetPubLocalAppProc), LogProperty = "Name")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void GetBySite([BindFromQuery("")] UInt32 SiteId)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

    }
}
