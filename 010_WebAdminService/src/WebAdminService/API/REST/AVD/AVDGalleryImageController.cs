/*
 * Exposes GET api/AVD/Gallery/Image, which returns an AVDGalleryImage array for a provider. The
 * endpoint is declared entirely through attributes that pair GetAVDGalleryImageProcModel with
 * GetAVDGalleryImageProc.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes.AVDProc.AVDGalleryImageProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST.AVD
{
    [Route("api/AVD/Gallery/Image")]
    [RASGroupController("0-Infrastructure/AVD", "Gallery Image")]
    [ApiController]
    public class AVDGalleryImageController : RASBaseController
    {
        public AVDGalleryImageController(IHeaderService headerService) : base(headerService)
        {
        }

        [HttpGet]
        [ProducesResponseType(typeof(AVDGalleryImage[]), 200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(GetAVDGalleryImageProcModel), typeof(GetAVDGalleryImageProc))]
        public void ListOfGalleryImage([BindFromQuery] uint providerId, [BindFromQuery] string? name, [BindFromQuery] string? resourceGroup,
            [BindFromQuery] string? location)
        {

        }
    }
}
