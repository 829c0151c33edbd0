/*
 * Returns details of the application packages found at a path given by the caller, running
 * GetMSIXImageDetailsProc under api/MSIXImage/Details.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.MSIXImageProc;
using System.Threading.Tasks;
using System.Web;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [ApiController]
    [RASGroupController("0-Infrastructure", "Application Packages")]
	public class MSIXImageController : RASBaseController
	{

		public MSIXImageController(IHeaderService headerService) : base(headerService)
		{
		}

		[HttpGet("Details")]
		[ProducesResponseType(200, Type = typeof(PackageDetails[]))]
		[ProducesResponseType(401)]
		[ProducesResponseType(404)]
		[RASOperation(typeof(GetMSIXImageDetailsProcModel), typeof(GetMSIXImageDetailsProc), "__AllParameterSets", OverrideExecuteProcess = false)]
        [RASGroupOperation("MSIX Image")]
        public async Task<IActionResult> ListDetails([BindFromQuery] string Path)
        {
            GetMSIXImageDetailsProcModel procModel = (GetMSIXImageDetailsProcModel)CurrentModel;
            // ASP.NET Core has already decoded query values once, so this second decode turns a
            // doubly encoded value into plain text. For example, C%253A%255Cpkg arrives as
            // C%3A%5Cpkg and is stored as C:\pkg. A plus sign also becomes a space.
            procModel.Path = HttpUtility.UrlDecode(Path);
            object res = await ProcessRequest<GetMSIXImageDetailsProc>(procModel).ConfigureAwait(true);
            return Ok(res);
        }

    }
}
