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
    /// Publishing controller to manage VDI desktop publishing items.
    /// </summary>
    [Route("api/PubItems")]
    [RASGroupController("3-Publishing/Desktops", "VDI")]
    [ApiController]
    public class PubVDIDesktopController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the controller.
        /// </summary>
        /// <param name="headerService">Header service</param>
        public PubVDIDesktopController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Create a new publishing VDI desktop.
        /// </summary>
        /// <param name="procModel"></param>
        [HttpPost("Desktops/VDI")]
        [ProducesResponseType(StatusCodes.Status201Created, Type = typeof(PubVDIDesktop))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status409Conflict)]
        [RASOperation(typeof(NewPubVDIDesktopProc))]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Create([InputModel]
                                     NewPubVDIDesktopProcModel procModel)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Set the properties of a publishing VDI desktop.
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="id">Publishing VDI Desktop id</param>
        [HttpPut("{id}/Desktops/VDI")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetPubVDIDesktopProc), "Id")]
        public void Set([InputModel] SetPubVDIDesktopProcModel procModel,
                                     UInt32 id)
        {
        }

        /// <summary>
        /// Remove a publishing VDI desktop.
        /// </summary>
        /// <param name="id">Publishing VDI Desktop id</param>
        [HttpDelete("{id}/Desktops/VDI")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(PubItemRemoveProcModel), ProcType = typeof(RemovePubVDIDesktopProc), LogProperty = "Id")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Remove(UInt32 id)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Get a publishing VDI desktop.
        /// </summary>
        /// <param name="id">Publishing desktop id</param>
        [HttpGet("{id}/Desktops/VDI")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PubVDIDesktop))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(PubItemGetProcModel), ProcType = typeof(GetPubVDIDesktopProc), LogProperty = "Id")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void Get(UInt32 id)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

        /// <summary>
        /// Get publishing VDI desktops.
        /// </summary>
        /// <param name="SiteId">Site id</param>
        /// <param name="Name">Name of the publishing desktop</param>
        [HttpGet("Desktops/VDI")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PubVDIDesktop))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(InputModelType = typeof(PubItemGetProcModel), ProcType = typeof(GetPubVDIDesktopProc), LogProperty ="Name")]
#pragma warning disable IDE0060 // Suppression du paramètre non utilisé
        public void GetBySite([BindFromQuery("")] UInt32 SiteId, [BindFromQuery("")] string Name)
#pragma warning restore IDE0060 // Suppression du paramètre non utilisé
        {
        }

    }
}
