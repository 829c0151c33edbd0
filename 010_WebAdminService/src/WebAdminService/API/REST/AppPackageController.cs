/*
 * Provides create, read, update and delete endpoints for application packages at api/AppPackage;
 * ASP.NET Core fills the [controller] token with the class name minus its Controller suffix. Every
 * action body is empty. The RASOperation attribute pairs each action with a process and a
 * parameter set: "Name" for listing, "Id" for single-item operations and "__AllParameterSets" for
 * creation.
 */
using Microsoft.AspNetCore.Mvc;

using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.AppPackageProc;
using System;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [ApiController]
    [RASGroupController("0-Infrastructure", "Application Packages")]
    public class AppPackageController : RASBaseController
    {
        public AppPackageController(WebAdminService.API.REST.Core.Interfaces.IHeaderService headerService)
            : base(headerService)
        {
        }

        #region Get

        /// <summary>
        /// Lists packages through the "Name" parameter set, with siteId and Name bound from the
        /// query string. The result is documented as an AppPackage array, while GetById below
        /// documents a single AppPackage.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(AppPackage[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAppPackageProcModel), typeof(GetAppPackageProc), "Name")]
        public void Get([BindFromQuery] uint siteId, [BindFromQuery] string Name)
        { }

        [HttpGet("{id}")]
        [ProducesResponseType(200, Type = typeof(AppPackage))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAppPackageProcModel), typeof(GetAppPackageProc), "Id")]
        public void GetById(uint id)
        { }

        #endregion

        #region Create
        /// <summary>
        /// Create names only NewAppPackageProc and takes its model from the [InputModel] body. A
        /// 201 response returns the new AppPackage, and 409 is documented for a conflict.
        /// </summary>
        [HttpPost]
        [ProducesResponseType(201, Type = typeof(AppPackage))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewAppPackageProc), "__AllParameterSets")]
        public void Create([InputModel] NewAppPackageProcModel procModel)
        { }
        #endregion

        #region Update

        /// <summary>
        /// Set also names only the process; the replacement values come from the body and the
        /// target from the route id, with 204 documented on success.
        /// </summary>
        [HttpPut("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetAppPackageProc), "Id")]
        public void Set([InputModel] SetAppPackageProcModel procModel, uint id)
        { }
        #endregion

        #region Remove

        /// <summary>
        /// Unlike Set, Remove names a model type in RASOperation and takes no body, so the route id
        /// is its only input.
        /// </summary>
        [HttpDelete("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveAppPackageProcModel), typeof(RemoveAppPackageProc), "Id")]
        public void Remove(uint id)
        { }
        #endregion
    }
}
