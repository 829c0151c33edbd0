using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories;
using RASAdminEngine.Processes.ImageOptimizationProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    // The predefined image optimization lists (Get-RASImageOptimizationPredefined) of the server type its subclass binds.
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class ImageOptimizationPredefinedController : RASBaseController
    {
        /// <summary>
        /// Each action repeats one category name in three places: the RASOperation parameter set,
        /// the BindFromController value and the last route segment. All three must change together.
        /// The actions take no parameters and declare no 404, since no id is involved.
        /// </summary>
        public ImageOptimizationPredefinedController(IHeaderService headerService) :
            base(headerService)
        {
        }

        // GET: Optimization/Predefined/WindowsComponent
        [ProducesResponseType(typeof(PredefinedComponent[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [RASOperation(typeof(GetImageOptimizationPredefinedProcModel), typeof(GetImageOptimizationPredefinedProc), "WindowsComponent", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "WindowsComponent")]
        [RASGroupOperation("Predefined")]
        [HttpGet("Optimization/Predefined/WindowsComponent")]
        public void GetPredefinedWindowsComponent()
        { }

        // GET: Optimization/Predefined/WindowsService
        [ProducesResponseType(typeof(PredefinedService[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [RASOperation(typeof(GetImageOptimizationPredefinedProcModel), typeof(GetImageOptimizationPredefinedProc), "WindowsService", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "WindowsService")]
        [RASGroupOperation("Predefined")]
        [HttpGet("Optimization/Predefined/WindowsService")]
        public void GetPredefinedWindowsService()
        { }

        // GET: Optimization/Predefined/WindowsScheduledTask
        [ProducesResponseType(typeof(PredefinedScheduledTask[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [RASOperation(typeof(GetImageOptimizationPredefinedProcModel), typeof(GetImageOptimizationPredefinedProc), "WindowsScheduledTask", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "WindowsScheduledTask")]
        [RASGroupOperation("Predefined")]
        [HttpGet("Optimization/Predefined/WindowsScheduledTask")]
        public void GetPredefinedWindowsScheduledTask()
        { }
    }
}
