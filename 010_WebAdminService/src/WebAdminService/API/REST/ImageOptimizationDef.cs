/*
 * Declares the image-optimization API for a site: the overall optimization settings, plus lists of
 * registry entries, Windows scheduled tasks, Windows components and Windows services, each of
 * which can be read, added to and removed from. Every action has an empty body and a RASOperation
 * attribute that names its process (and for reads its model). All of those attributes pass the
 * Default parameter set with ForceParameterSetName and ReuseParameterSetName set to true.
 * RASGroupOperation sorts the list endpoints into four groups, while the settings GET and PUT
 * carry no group.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;
using RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.ImageOptimizationProc;
using System.Diagnostics.CodeAnalysis;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Abstract, excluded from API exploration and without a Route attribute, so the Optimization
    /// templates are relative and receive a prefix only from a concrete subclass. Within each of
    /// the four lists, GET, POST and DELETE share one template and are separated by verb alone.
    /// DELETE reads the item to remove from an input model rather than the path, and POST declares
    /// 201 and 409 with no response body type.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    [SuppressMessage("ApiDesign", "RS0016:Add public types and members to the declared API")]
    public abstract class ImageOptimizationDefController : RASBaseController
    {
        /// <summary>
        /// Only forwards the header service to RASBaseController. The site parameter is spelled
        /// siteId, siteid or siteID in different actions, and only some carry BindFromQuery.
        /// ASP.NET Core model binding matches names without regard to case, so a request value
        /// named siteId reaches each spelling.
        /// </summary>
        public ImageOptimizationDefController(IHeaderService headerService) : 
            base(headerService)
        {
        }

        // GET: Sites/{siteId}/ImageOptimization/
        [ProducesResponseType(typeof(ImageOptimization), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetImageOptimizationProcModel), typeof(GetImageOptimizationProc), RASDefaultParameterName.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        [HttpGet("Optimization")]
        public void GetImageOptimization([BindFromQuery] uint siteId)
        { }

        // PUT: Sites/{id}/ImageOptimization/
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetImageOptimizationProc), RASDefaultParameterName.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        [HttpPut("Optimization")]
        public void UpdateImageOptimization([InputModel] SetImageOptimizationProcModel procModel,
                                            [BindFromQuery] uint siteId)
        { }

        // POST: Sites/{id}/ImageOptimization/Registry
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [ProducesResponseType(StatusCodes.Status409Conflict)]
        [RASOperation(typeof(AddImageOptimizationRegistryProc), RASDefaultParameterName.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Registries")]
        [HttpPost("Optimization/Registry")]
        public void AddImageOptimizationRegistry([InputModel] AddImageOptimizationRegistryProcModel procModel,
                                                 [BindFromQuery] uint siteId)
        { }

        // GET: Sites/{id}/ImageOptimization/Registry
        [ProducesResponseType(typeof(Registry[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetImageOptimizationRegistryProcModel), typeof(GetImageOptimizationRegistryProc), RASDefaultParameterName.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Registries")]
        [HttpGet("Optimization/Registry")]
        public void GetImageOptimizationRegistry(uint siteid)
        { }

        // DELETE: Sites/{siteId}/ImageOptimization/Registry
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RemoveImageOptimizationRegistryProc), RASDefaultParameterName.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Registries")]
        [HttpDelete("Optimization/Registry")]
        public void RemoveImageOptimizationRegistry([InputModel] RemoveImageOptimizationRegistryProcModel procModel,
                                                    uint siteId)
        { }

        // POST: Sites/{siteId}/ImageOptimization/WindowsScheduledTask
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [ProducesResponseType(StatusCodes.Status409Conflict)]
        [RASOperation(typeof(AddImageOptimizationWindowsScheduledTaskProc), RASDefaultParameterName.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Windows Scheduled Tasks")]
        [HttpPost("Optimization/WindowsScheduledTask")]
        public void AddImageOptimizationWindowsScheduledTask([InputModel] AddImageOptimizationWindowsScheduledTaskProcModel procModel,
                                                             uint siteId)
        { }
        
        // GET: Sites/{siteId}/ImageOptimization/WindowsScheduledTask
        [ProducesResponseType(typeof(ImageOptimizationWindowsScheduledTask[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetImageOptimizationWindowsScheduledTaskProcModel), typeof(GetImageOptimizationWindowsScheduledTaskProc), RASDefaultParameterName.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Windows Scheduled Tasks")]
        [HttpGet("Optimization/WindowsScheduledTask")]
        public void GetImageOptimizationWindowsScheduledTask(uint siteId)
        { }

        // DELETE: Sites/{siteId}/ImageOptimization/WindowsScheduledTask
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RemoveImageOptimizationWindowsScheduledTaskProc), RASDefaultParameterName.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Windows Scheduled Tasks")]
        [HttpDelete("Optimization/WindowsScheduledTask")]
        public void RemoveWindowsScheduledTask([InputModel] RemoveImageOptimizationWindowsScheduledTaskProcModel procModel,
                                               uint siteId)
        { }
                
        // GET: Sites/{siteId}/ImageOptimization/WindowsComponent
        [ProducesResponseType(typeof(WindowsComponent[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetImageOptimizationWindowsComponentProcModel), typeof(GetImageOptimizationWindowsComponentProc), RASDefaultParameterName.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Windows Component Customs")]
        [HttpGet("Optimization/WindowsComponent")]
        public void GetImageOptimizationWindowsComponent(uint siteID)
        { }

        // POST: Sites/{siteId}/ImageOptimization/WindowsComponent
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [ProducesResponseType(StatusCodes.Status409Conflict)]
        [RASOperation(typeof(AddImageOptimizationWindowsComponentProc), RASDefaultParameterName.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Windows Component Customs")]
        [HttpPost("Optimization/WindowsComponent")]
        public void AddImageOptimizationWindowsComponent([InputModel] AddImageOptimizationWindowsComponentProcModel procModel,
                                                         uint siteID)
        { }

        // DELETE: Sites/{siteID}/ImageOptimization/WindowsComponent
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RemoveImageOptimizationWindowsComponentProc), RASDefaultParameterName.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Windows Component Customs")]
        [HttpDelete("Optimization/WindowsComponent")]
        public void RemoveWindowsComponent([InputModel] RemoveImageOptimizationWindowsComponentProcModel procModel,
                                           uint siteID)
        { }

        // GET: Sites/{siteId}/ImageOptimization/WindowsService
        [ProducesResponseType(typeof(WindowsService[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetImageOptimizationWindowsServiceProcModel), typeof(GetImageOptimizationWindowsServiceProc), RASDefaultParameterName.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Windows Service Customs")]
        [HttpGet("Optimization/WindowsService")]
        public void GetImageOptimizationWindowsService(uint siteID)
        { }

        // POST: Sites/{siteId}/ImageOptimization/WindowsService
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [ProducesResponseType(StatusCodes.Status409Conflict)]
        [RASOperation(typeof(AddImageOptimizationWindowsServicesProc), RASDefaultParameterName.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Windows Service Customs")]
        [HttpPost("Optimization/WindowsService")]
        public void AddImageOptimizationWindowsService([InputModel] AddImageOptimizationWindowsServicesProcModel procModel,
                                                       uint siteID)
        { }

        // DELETE: Sites/{siteID}/ImageOptimization/WindowsService
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RemoveImageOptimizationWindowsServiceProc), RASDefaultParameterName.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Windows Service Customs")]
        [HttpDelete("Optimization/WindowsService")]
        public void RemoveWindowsService([InputModel] RemoveImageOptimizationWindowsServiceProcModel procModel,
                                         uint siteID)
        { }
    }
}
