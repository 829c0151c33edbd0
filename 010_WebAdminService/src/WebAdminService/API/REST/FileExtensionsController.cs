/*
 * Exposes REST endpoints under api/PubItems/{id}/Apps/FileExtensions that add, remove and set file
 * extensions of a published application. Every action has an empty body, so what a request does is
 * declared only in its attributes: the HTTP verb and route, the documented status codes, and a
 * RASOperation that names the process type to run along with the name Id.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using RASAdminEngine.Processes.PubAppProc;

using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/PubItems")]
    [RASGroupControllerAttribute("3-Publishing/Applications", "File Extensions")]
    [ApiController]
    public class FileExtensionsController: RASBaseController
    {
        public FileExtensionsController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Create reads its model through InputModel, and the route id sits beside it under the
        /// name Id handed to RASOperation.
        /// </summary>
        [HttpPost("{id}/Apps/FileExtensions")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(AddPubAppFileExtProc), "Id")]
        public void Create(uint id, [InputModel]AddPubAppFileExtProcModel procModel)
        {
        }

        /// <summary>
        /// Remove has no InputModel parameter, so RASOperation lists RemovePubAppFileExtProcModel
        /// as a model type ahead of the process type; id and extension come from the route.
        /// </summary>
        [HttpDelete("{id}/Apps/FileExtensions/{extension}")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RemovePubAppFileExtProcModel),typeof(RemovePubAppFileExtProc), "Id")]
        public void Remove(uint id, string extension)
        {
        }

        /// <summary>
        /// Set combines the route id and extension with a SetPubAppFileExtProcModel read through
        /// InputModel.
        /// </summary>
        [HttpPut("{id}/Apps/FileExtensions/{extension}")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetPubAppFileExtProc), "Id")]
        public void Set(uint id, string extension, [InputModel]SetPubAppFileExtProcModel procModel)
        {
        }



    }
}
