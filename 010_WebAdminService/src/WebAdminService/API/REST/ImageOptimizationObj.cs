/*
 * Declares the REST routes for one object's image optimization settings under {id}/Optimization:
 * GET and PUT for the settings as a whole, and for each of four sub-lists (registry entries,
 * Windows scheduled tasks, Windows components and Windows services) a GET that returns an array, a
 * POST that adds and a DELETE that removes. Every action body is empty, so the route, the
 * documented status codes and the RASOperation attribute naming the process type are all an action
 * carries. Write actions bind their model from the JSON body through InputModelBinder; GET actions
 * take only the route id and name their model type in the attribute.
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
    /// The class is abstract and its routes are relative, so a concrete controller supplies the
    /// path before {id}. ApiExplorerSettings hides these actions from the API explorer, and the
    /// suppression silences the public-API analyzer rule RS0016 for this type. The three actions of
    /// each sub-list carry the same RASGroupOperation name, such as "Registries" for the registry
    /// routes. Only the POST routes declare 409, PUT and DELETE answer 204, every action declares
    /// 401 and 404, and no sub-list route offers PUT.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    [SuppressMessage("ApiDesign", "RS0016:Add public types and members to the declared API")]
    public abstract class ImageOptimizationObjController : RASBaseController
    {
        /// <summary>
        /// The header service is only passed on to RASBaseController; this class holds no state of
        /// its own. Every action uses the same RASOperation flags, ForceParameterSetName and
        /// ReuseParameterSetName, with the string "Id".
        /// </summary>
        public ImageOptimizationObjController(IHeaderService headerService) : 
            base(headerService)
        {
        }

        // GET: {id}/Optimization
        [ProducesResponseType(typeof(ImageOptimization), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetImageOptimizationProcModel), typeof(GetImageOptimizationProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [HttpGet("{id}/Optimization")]
        public void GetImageOptimization(uint id)
        { }

        // PUT: {id}/Optimization
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetImageOptimizationProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [HttpPut("{id}/Optimization")]
        public void UpdateImageOptimization([InputModel] SetImageOptimizationProcModel procModel,
                                            uint id)
        { }

        // POST: {id}/Optimization/Registry
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [ProducesResponseType(StatusCodes.Status409Conflict)]
        [RASOperation(typeof(AddImageOptimizationRegistryProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Registries")]
        [HttpPost("{id}/Optimization/Registry")]
        public void AddImageOptimizationRegistry([InputModel] AddImageOptimizationRegistryProcModel procModel,
                                                 uint id)
        { }

        // GET: {id}/Optimization/Registry
        [ProducesResponseType(typeof(Registry[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetImageOptimizationRegistryProcModel), typeof(GetImageOptimizationRegistryProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Registries")]
        [HttpGet("{id}/Optimization/Registry")]
        public void GetImageOptimizationRegistry(uint id)
        { }

        // DELETE: {id}/Optimization/Registry
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RemoveImageOptimizationRegistryProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Registries")]
        [HttpDelete("{id}/Optimization/Registry")]
        public void RemoveImageOptimizationRegistry([InputModel] RemoveImageOptimizationRegistryProcModel procModel,
                                                    uint id)
        { }

        // POST: {id}/Optimization/WindowsScheduledTask
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [ProducesResponseType(StatusCodes.Status409Conflict)]
        [RASOperation(typeof(AddImageOptimizationWindowsScheduledTaskProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Windows Scheduled Tasks")]
        [HttpPost("{id}/Optimization/WindowsScheduledTask")]
        public void AddImageOptimizationWindowsScheduledTask([InputModel] AddImageOptimizationWindowsScheduledTaskProcModel procModel,
                                                             uint id)
        { }
        
        // GET: {id}/Optimization/WindowsScheduledTask
        [ProducesResponseType(typeof(ImageOptimizationWindowsScheduledTask[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetImageOptimizationWindowsScheduledTaskProcModel), typeof(GetImageOptimizationWindowsScheduledTaskProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Windows Scheduled Tasks")]
        [HttpGet("{id}/Optimization/WindowsScheduledTask")]
        public void GetImageOptimizationWindowsScheduledTask(uint id)
        { }

        // DELETE: {id}/Optimization/WindowsScheduledTask
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RemoveImageOptimizationWindowsScheduledTaskProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Windows Scheduled Tasks")]
        [HttpDelete("{id}/Optimization/WindowsScheduledTask")]
        public void RemoveWindowsScheduledTask([InputModel] RemoveImageOptimizationWindowsScheduledTaskProcModel procModel,
                                               uint id)
        { }
                
        // GET: {id}/Optimization/WindowsComponent
        [ProducesResponseType(typeof(WindowsComponent[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetImageOptimizationWindowsComponentProcModel), typeof(GetImageOptimizationWindowsComponentProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Windows Component Customs")]
        [HttpGet("{id}/Optimization/WindowsComponent")]
        public void GetImageOptimizationWindowsComponent(uint id)
        { }

        // POST: {id}/Optimization/WindowsComponent
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [ProducesResponseType(StatusCodes.Status409Conflict)]
        [RASOperation(typeof(AddImageOptimizationWindowsComponentProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Windows Component Customs")]
        [HttpPost("{id}/Optimization/WindowsComponent")]
        public void AddImageOptimizationWindowsComponent([InputModel] AddImageOptimizationWindowsComponentProcModel procModel,
                                                         uint id)
        { }

        // DELETE: {id}/Optimization/WindowsComponent
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RemoveImageOptimizationWindowsComponentProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Windows Component Customs")]
        [HttpDelete("{id}/Optimization/WindowsComponent")]
        public void RemoveWindowsComponent([InputModel] RemoveImageOptimizationWindowsComponentProcModel procModel,
                                           uint id)
        { }

        // GET: {id}/Optimization/WindowsService
        [ProducesResponseType(typeof(WindowsService[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetImageOptimizationWindowsServiceProcModel), typeof(GetImageOptimizationWindowsServiceProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Windows Service Customs")]
        [HttpGet("{id}/Optimization/WindowsService")]
        public void GetImageOptimizationWindowsService(uint id)
        { }

        // POST: {id}/Optimization/WindowsService
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [ProducesResponseType(StatusCodes.Status409Conflict)]
        [RASOperation(typeof(AddImageOptimizationWindowsServicesProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Windows Service Customs")]
        [HttpPost("{id}/Optimization/WindowsService")]
        public void AddImageOptimizationWindowsService([InputModel] AddImageOptimizationWindowsServicesProcModel procModel,
                                                       uint id)
        { }

        // DELETE: {id}/Optimization/WindowsService
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RemoveImageOptimizationWindowsServiceProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Windows Service Customs")]
        [HttpDelete("{id}/Optimization/WindowsService")]
        public void RemoveWindowsService([InputModel] RemoveImageOptimizationWindowsServiceProcModel procModel,
                                         uint id)
        { }
    }
}
