/*
 * Serves basic operations on published items under api/PubItems: listing by site and name,
 * fetching, removing, copying and moving an item, and reading or setting its icon. Most endpoints
 * have empty bodies and are described by RASOperation, which names the process model, the process
 * type and, where given, the model property filled from the route or query, such as Id or Name.
 * GetIcon is the one method with code: it runs its process itself and returns the file that
 * process produces. The IFileManager handed to the base constructor is reached through FileManager
 * in GetIcon.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.PublishingProc;
using System;
using System.Threading.Tasks;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Publishing Controller
    /// </summary>
    [ApiController]
    [RASGroupController("3-Publishing", "0-Basic Operations")]
    [Route("api/[controller]")]
    public class PubItemsController : RASBaseController
    {
        /// <summary>
        /// Publishing Items Controller Constructor
        /// </summary>
        public PubItemsController(IHeaderService headerService, IFileManager fileManager) : base(headerService, fileManager)
        {
        }

        /// <summary>
        /// Returns <see cref="PubItem[]"/> based on filters
        /// </summary>
        [HttpGet("")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PubItem))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetPubItemProcModel), typeof(GetPubItemProc), "Name")]
        public void GetBySite([BindFromQuery("")] uint SiteId, [BindFromQuery("")] string? Name)
        {
        }

        /// <summary>
        /// Returns <see cref="PubItem"/> based on Id
        /// </summary>
        [HttpGet("{id}")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PubItem))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetPubItemProcModel), typeof(GetPubItemProc), "Id")]
        public void Get(uint id)
        {
        }

        /// <summary>
        /// Removes PubItem Item based on Id
        /// </summary>
        [HttpDelete("{id}")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(PubItemRemoveProcModel), typeof(RemovePubItemProc), "Id")]
        public void Remove(uint id)
        {
        }

        /// <summary>
        /// Gets the Icon of specified PubItem
        /// </summary>
        [HttpGet("{id}/Icon")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetPubItemIconProcModel), typeof(GetPubItemIconProc), "Id", OverrideExecuteProcess = false)]
        [RASGroupOperation("Icons")]
        public async Task<IActionResult> GetIcon(uint id, [BindFromQuery("")] IconFormat? format)
        {
            // RASOperation sets OverrideExecuteProcess to false for this endpoint, and here the
            // process is invoked directly with CurrentModel. The result is cast to RASFiles, so
            // any other result type throws InvalidCastException.
            var res = (RASFiles)(await ProcessRequest<GetPubItemIconProc>(CurrentModel));
            // Only the first file in the result is used, and it is read through FileManager before
            // the temporary files are removed.
            var ms = FileManager.ReadToMemoryStream(res[0]);
            // The download name is the last path segment, so a path ending in icons/app.ico yields
            // app.ico.
            var fileName = System.IO.Path.GetFileName(res[0]);
            // Cleanup runs after reading and naming but before returning; moving it above the read
            // would remove the file first. If the read throws, this line is skipped.
            res.DeleteTempFiles();
            // The icon is sent as a generic binary download rather than with an image content
            // type, whatever format was requested.
            return File(ms, "application/octet-stream", fileName);
        }

        /// <summary>
        /// Sets the Icon of specified PubItem
        /// </summary>
        [HttpPost("{id}/Icon")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetPubItemProcModel), typeof(SetPubItemProc), "Id", FileDirectory = "Publishing")]
        [RASGroupOperation("Icons")]
        public void SetIcon([BindFromQuery("Icon")]IFormFile? iconfile, [BindFromQuery("")] uint IconIndex,  uint id)
        {

        }

        /// <summary>
        /// Copies the PubItem
        /// </summary>
        [HttpPost("{id}/Copy")]
        [ProducesResponseType(StatusCodes.Status201Created, Type = typeof(PubItem))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(CopyPubItemProc))]
        public void Copy([InputModel] CopyPubItemProcModel procModel, uint id)
        {

        }

        /// <summary>
        /// Moves the PubItem to another folder
        /// </summary>
        [HttpPost("{id}/move")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(MovePubItemProc))]
        public void Move([InputModel] MovePubItemProcModel procModel, uint id)
        {

        }
    }
}
