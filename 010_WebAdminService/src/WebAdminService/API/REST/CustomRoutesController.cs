/*
 * Exposes REST endpoints under api/CustomRoutes to list, fetch, create, update and remove a site's
 * custom routes. Every action has an empty void body, so its route, declared response codes and
 * RASOperation attribute are all it contributes. The attribute names a process type and a member
 * name, and it also names a model type when the action has no [InputModel] body. The two GETs
 * share one model and one process and differ only in that member name: Name for the site listing
 * and Id for a single route.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.CustomRouteProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;


namespace WebAdminService.API.REST
{
    /// <summary>
    /// The [controller] token resolves to CustomRoutes, so GET api/CustomRoutes?SiteId=1 reaches
    /// GetBySite and GET api/CustomRoutes/5 reaches Get. PUT and DELETE also take the id from that
    /// path segment.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [RASGroupController("2-Site settings/Connection and Authentication", "Addresses")]
    public class CustomRoutesController : RASBaseController
    {

        /// <summary>
        /// Only the header service is handed to the base class, and the actions hold no state of
        /// their own.
        /// </summary>
        public CustomRoutesController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Gets the Custom Routes by site Id
        /// Name is optional
        /// </summary>
        [HttpGet()]
        [ProducesResponseType(200, Type = typeof(CustomRoute[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCustomRouteProcModel), typeof(GetCustomRouteProc), nameof(GetCustomRouteProcModel.Name))]
        public void GetBySite([BindFromQuery] uint SiteId, [BindFromQuery] string Name) { }

        /// <summary>
        /// Gets the Custom Routes by ID
        /// </summary>
        [HttpGet("{id}")]
        [ProducesResponseType(200, Type = typeof(CustomRoute))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCustomRouteProcModel), typeof(GetCustomRouteProc), nameof(GetCustomRouteProcModel.Id))]
        public void Get(uint id) { }

        /// <summary>
        /// Creates/registers a new Custom Route
        /// </summary>
        [HttpPost]
        [ProducesResponseType(201, Type = typeof(CustomRoute))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewCustomRouteProc), nameof(NewCustomRouteProcModel.Name))]
        public void Create([InputModel] NewCustomRouteProcModel procModel) { }

        /// <summary>
        /// Updates the given Custom Route
        /// </summary>
        [HttpPut("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetCustomRouteProc), nameof(SetCustomRouteProcModel.Id))]
        public void Set([InputModel] SetCustomRouteProcModel procModel, uint id) { }


        /// <summary>
        /// Removes the given Custom Route 
        /// </summary>
        [HttpDelete("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveCustomRouteProcModel), typeof(RemoveCustomRouteProc), nameof(RemoveCustomRouteProcModel.Id))]
        public void Remove(uint id) { }
    }
}
