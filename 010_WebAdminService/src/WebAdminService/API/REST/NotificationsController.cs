/*
 * Declares the site notification handler endpoints under api/Notifications: list by site, get,
 * create, remove and update. Every action body is empty, so each endpoint is defined only by its
 * route, its binding and the RASOperation attribute that names the notification proc and its
 * parameter set.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.NotificationProc;
using System;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;


namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [RASGroupController("2-Site settings/Notifications", "Handlers")]
    [ApiController]
    public class NotificationsController : RASBaseController
    {
        public NotificationsController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Listing binds SiteId from the query and uses parameter set Name, while the id-based
        /// actions below use Id.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(Notification[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetNotificationProcModel), typeof(GetNotificationProc), "Name")]
        public void GetBySite([BindFromQuery] uint SiteId)
        {
        }

        [HttpGet("{id}")]
        [ProducesResponseType(200, Type = typeof(Notification))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetNotificationProcModel), typeof(GetNotificationProc), "Id")]

        public void Get(UInt32 id)
        {
        }

        /// <summary>
        /// Create reads the whole NewNotificationProcModel from the InputModel body and documents
        /// 201 with the new Notification, or 409. RASOperation names only the proc type here, with
        /// the Name set forced and reused.
        /// </summary>
        [HttpPost]
        [ProducesResponseType(201, Type = typeof(Notification))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewNotificationProc), "Name", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void Create([InputModel] NewNotificationProcModel procModel)
        {
        }

        [HttpDelete("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveNotificationProcModel), typeof(RemoveNotificationProc), "Id")]
        public void Remove(UInt32 id)
        {
        }

        /// <summary>
        /// The update takes the id from the route and the changes from the InputModel body. Unlike
        /// Create, its RASOperation sets neither ForceParameterSetName nor ReuseParameterSetName.
        /// </summary>
        [HttpPut("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetNotificationProc), "Id")]
        public void Set([InputModel] SetNotificationProcModel procModel, UInt32 id)
        {
        }
    }
}
