/*
 * Declares the Web Service group of farm settings endpoints with empty action bodies, so each
 * action is described only by its route, response codes and RASOperation attribute, which names a
 * process type and sometimes a model type.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.WebAdminSettConfig;
using RASAdminEngine.Processes.CmdsProc;
using RASAdminEngine.Processes.WebAdminSettProc;
using System;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// The [controller] token resolves to WebService, giving routes such as GET
    /// api/WebService/version.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("1-Farm settings", "Web Service")]
    [ApiController]
    public class WebServiceController : RASBaseController
    {
        public WebServiceController(IHeaderService headerService, IFileManager fileManager) :
            base(headerService, fileManager)
        {
        }

        /// <summary>
        /// AllowAnonymous lets this action skip authorization, while the other actions list 401
        /// responses.
        /// </summary>
        [HttpGet("version")]
        [AllowAnonymous]
        [ProducesResponseType(typeof(RASAdminEngine.Core.OutputModels.Version), 200)]
        [RASOperation(typeof(GetVersionProcModel), typeof(GetVersionProc))]
        public void GetVersion()
        {
        }

        [HttpGet("settings")]
        [ProducesResponseType(typeof(WebAdminSettings), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetWebAdminSettProcModel), typeof(GetWebAdminSettingsProc))]
        public void GetSettings()
        {

        }

        /// <summary>
        /// Only the process type is named here, and the model arrives through the InputModel-marked
        /// parameter.
        /// </summary>
        [HttpPut("settings")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetWebAdminSettingsProc))]
        public void SetSettings([InputModel] SetWebAdminSettProcModel procModel)
        {
        }


        /// <summary>
        /// Takes the uploaded CertificateFile and an optional CertificatePassword header, and names
        /// the same process type as SetSettings.
        /// </summary>
        [HttpPut("settings/ImportCertificate")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(SetWebAdminSettProcModel), typeof(SetWebAdminSettingsProc))]
        public void ImportCertificate(IFormFile CertificateFile, [FromHeader] string? CertificatePassword)
        {

        }
    }
}
