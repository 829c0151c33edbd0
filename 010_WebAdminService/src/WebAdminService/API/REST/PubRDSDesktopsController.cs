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
    using RASAdminEngine.Processes.PubDesktopProc;
    using RASAdminEngine.Processes.PublishingProc;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using WebAdminService.Helpers;

    /// <summary>
    /// Publishing controller to manage RDS desktop publishing items.
    /// </summary>
    [Route("api/PubItems")]
    [RASGroupController("3-Publishing/Desktops", "RDS")]
    [ApiController]
    public class PubRDSDesktopsController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the controller.
        /// </summary>
        /// <param name="headerService">Header service</param>
        public PubRDSDesktopsController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Create a new publishing RDS desktop.
        /// </summary>
        /// <param name="procModel"></param>
        [HttpPost("Desktops/RDS")]
        [ProducesResponseType(StatusCodes.Status201Created, Type = typeof(PubRDSDesktop))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status409Conflict)]
        [RASOperation(typeof(NewPubRDSDesktopProc))]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Create([InputModel]
                                     NewPubRDSDesktopProcModel procModel)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Set the properties of a publishing RDS desktop.
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="id">Publishing RDS Desktop id</param>
        [HttpPut("{id}/Desktops/RDS")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetPubRDSDesktopProc), "Id")]
        public void Set([InputModel] SetPubRDSDesktopProcModel procModel,
                                     UInt32 id)
        {
        }

        /// <summary>
        /// Remove a publishing RDS desktop.
        /// </summary>
        /// <param name="id">Publishing RDS Desktop id</param>
        [HttpDelete("{id}/Desktops/RDS")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(PubItemRemoveProcModel), ProcType = typeof(RemovePubRDSDesktopProc), LogProperty = "Id")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Remove(UInt32 id)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Get a publishing RDS desktop.
        /// </summary>
        /// <param name="id">Publishing desktop id</param>
        [HttpGet("{id}/Desktops/RDS")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PubRDSDesktop))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(PubItemGetProcModel), ProcType = typeof(GetPubRDSDesktopProc), LogProperty = "Id")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Get(UInt32 id)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Get publishing RDS desktops.
        /// </summary>
        /// <param name="SiteId">Site id</param>
        /// <param name="Name">Name of the publishing desktop</param>
        [HttpGet("Desktops/RDS")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PubRDSDesktop))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(PubItemGetProcModel), ProcType = typeof(GetPubRDSDesktopProc), LogProperty ="Name")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void GetBySite([BindFromQuery("")] UInt32 SiteId, [BindFromQuery("")] string Name)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

    }
}
