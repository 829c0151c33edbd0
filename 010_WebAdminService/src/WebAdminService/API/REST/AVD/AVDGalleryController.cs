/*
 * Exposes GET api/AVD/Gallery, which returns an AVDGallery array for the provider given by the
 * providerId query value.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes.AVDProc.AVDGalleryProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST.AVD
{
    [Route("api/AVD/Gallery")]
    [RASGroupController("0-Infrastructure/AVD", "Gallery")]
    [ApiController]
    public class AVDGalleryController : RASBaseController
    {
        public AVDGalleryController(IHeaderService headerService) : base(headerService)
        {
        }

        [HttpGet]
        [ProducesResponseType(typeof(AVDGallery[]), 200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(GetAVDGalleryProcModel), typeof(GetAVDGalleryProc))]
        public void ListOfGallery([BindFromQuery] uint providerId)
        {

        }
    }
}
