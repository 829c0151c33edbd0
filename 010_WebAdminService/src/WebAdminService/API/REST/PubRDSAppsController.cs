namespace WebAdminService.API.REST
{
    using System;
    using Core;
    using Core.Attributes;
    using Core.Filters;
    using Core.Interfaces;
    using Core.Models;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Options;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Processes.PubAppProc;
    using RASAdminEngine.Processes.PublishingProc;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using WebAdminService.Helpers;

    /// <summary>
    /// Publishing controller to manage RDS application publishing items.
    /// </summary>
    [Route("api/PubItems")]
    [RASGroupController("3-Publishing/Applications", "RDS")]
    [ApiController]
    public class PubRDSAppsController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the controller.
        /// </summary>
        /// <param name="headerService">Header service</param>
        public PubRDSAppsController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Create a new publishing RDS app.
        /// </summary>
        /// <param name="procModel"></param>
        [HttpPost("Apps/RDS")]
        [ProducesResponseType(StatusCodes.Status201Created, Type = typeof(PubRDSApp))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status409Conflict)]
        [RASOperation(typeof(NewPubRDSAppProc))]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Create([InputModel]
                                     NewPubRDSAppProcModel procModel)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Set the properties of a publishing RDS app.
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="id">Publishing RDS App id</param>
        [HttpPut("{id}/Apps/RDS")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetPubRDSAppProc), "Id")]
        public void Set([InputModel] SetPubRDSAppProcModel procModel,
                                     UInt32 id)
        {
        }

        /// <summary>
        /// Remove a publishing RDS app.
        /// </summary>
        /// <param name="id">Publishing RDS App id</param>
        [HttpDelete("{id}/Apps/RDS")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(PubItemRemoveProcModel), ProcType = typeof(RemovePubRDSAppProc), LogProperty = "Id")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Remove(UInt32 id)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Get a publishing RDS app.
        /// </summary>
        /// <param name="id">Publishing application id</param>
        [HttpGet("{id}/Apps/RDS")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PubRDSApp))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(PubItemGetProcModel), ProcType = typeof(GetPubRDSAppProc), LogProperty = "Id")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Get(UInt32 id)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Get publishing RDS apps.
        /// </summary>
        /// <param name="SiteId">Site id</param>
        /// <param name="Name">Name of the publishing application</param>
        [HttpGet("Apps/RDS")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PubRDSApp))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(PubItemGetProcModel), ProcType = typeof(GetPubRDSAppProc), LogProperty = "Name")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void GetBySite([BindFromQuery("")] UInt32 SiteId, [BindFromQuery("")] string Name)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }
    }
}
