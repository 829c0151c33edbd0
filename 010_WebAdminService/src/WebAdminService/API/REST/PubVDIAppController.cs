namespace WebAdminService.API.REST
{
    using Core;
    using Core.Attributes;
    using Core.Filters;
    using Core.Interfaces;
    using Core.Models;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Options;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Processes.PubAppProc;
    using System;
    using Newtonsoft.Json;
    using RASAdminEngine.Processes.PublishingProc;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using WebAdminService.Helpers;

    /// <summary>
    /// Publishing controller to manage VDI application publishing items.
    /// </summary>
    [Route("api/PubItems")]
    [RASGroupController("3-Publishing/Applications", "VDI")]
    [ApiController]
    public class PubVDIAppController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the controller.
        /// </summary>
        /// <param name="headerService">Header service</param>
        public PubVDIAppController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Create a new publishing VDI app.
        /// </summary>
        /// <param name="procModel">The New PubVDI Publishing App proc model</param>
        [HttpPost("Apps/VDI")]
        [ProducesResponseType(StatusCodes.Status201Created, Type = typeof(PubVDIApp))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status409Conflict)]
        [RASOperation(typeof(NewPubVDIAppProc))]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Create([InputModel]
                                     NewPubVDIAppProcModel procModel)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Set the properties of a publishing VDI app.
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="id">Publishing VDI App id</param>
        [HttpPut("{id}/Apps/VDI")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetPubVDIAppProc), "Id")]
        public void Set([InputModel] SetPubVDIAppProcModel procModel,
                                     UInt32 id)
        {
        }

        /// <summary>
        /// Remove a publishing VDI app.
        /// </summary>
        /// <param name="id">Publishing VDI App id</param>
        [HttpDelete("{id}/Apps/VDI")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(PubItemRemoveProcModel), ProcType = typeof(RemovePubVDIAppProc), LogProperty = "Id")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Remove(UInt32 id)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Get a publishing VDI app.
        /// </summary>
        /// <param name="id">Publishing application id</param>
        [HttpGet("{id}/Apps/VDI")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PubVDIApp))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(PubItemGetProcModel), ProcType = typeof(GetPubVDIAppProc), LogProperty = "Id")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Get(UInt32 id)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Get publishing VDI apps.
        /// </summary>
        /// <param name="SiteId">Site id</param>
        /// <param name="Name">Name of the publishing application</param>
        [HttpGet("Apps/VDI")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PubVDIApp))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(PubItemGetProcModel), ProcType = typeof(GetPubVDIAppProc), LogProperty = "Name")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void GetBySite([BindFromQuery("")] UInt32 SiteId, [BindFromQuery("")] string Name)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

    }
}
