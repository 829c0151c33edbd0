using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PubFolderProc;
using RASAdminEngine.Processes.PublishingProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Publishing Folders Controller
    /// </summary>
    [ApiController]
    [Route("api/PubItems")]
    [RASGroupController("3-Publishing", "Folders")]
    public class PubFoldersController : RASBaseController
    {
        /// <summary>
        /// PubFolders Controller Constructor
        /// </summary>
        public PubFoldersController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Returns <see cref="PubFolder[]"/> based on filters
        /// </summary>
        [HttpGet("Folders")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PubFolder[]))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(PubItemGetProcModel), typeof(GetPubFolderProc), "Name")]
        public void GetBySite([BindFromQuery("")] uint SiteId, [BindFromQuery("")] string? Name)
        {
        }

        /// <summary>
        /// Returns <see cref="PubFolder"/> based on Id
        /// </summary>
        [HttpGet("{id}/Folders")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PubFolder))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(PubItemGetProcModel), typeof(GetPubFolderProc), "Id")]
        public void Get(uint id)
        {
        }

        /// <summary>
        /// Adds new PubFolder Item
        /// </summary>
        [HttpPost("Folders")]
        [ProducesResponseType(StatusCodes.Status201Created, Type = typeof(PubFolder))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status409Conflict)]
        [RASOperation(typeof(NewPubFolderProc))]
        public void Create([InputModel] NewPubFolderProcModel procModel)
        {
        }

        /// <summary>
        /// Sets PubFolder Item based on Id
        /// </summary>
        [HttpPut("{id}/Folders")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetPubFolderProc), "Id")]
        public void Set([InputModel] SetPubFolderProcModel procModel, uint id)
        {
        }

        /// <summary>
        /// Removes PubFolder Item based on Id
        /// </summary>
        [HttpDelete("{id}/Folders")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(PubItemRemoveProcModel), typeof(RemovePubFolderProc), "Id")]
        public void Remove(uint id)
        {
        }

        /// <summary>
        /// Sorts PubFolder Item based on command
        /// </summary>
        [HttpPost("{id}/Folders/sort")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [RASOperation(typeof(InvokePubItemProcModel), typeof(InvokePubItemProc), "Id")]
        [BindFromController<PubItemCmd>(PubItemCmd.SortFolder)]
        public void Invoke(uint id)
        {
        }

    }
}
