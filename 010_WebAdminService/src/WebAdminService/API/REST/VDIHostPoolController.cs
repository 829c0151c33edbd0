/*
 * Manages VDI host pools at api/VDI/HostPool. Pools are listed by site and name, fetched, updated
 * and deleted by numeric ID, and created from a request body. Pool status can be read by site and
 * name or by ID. Every action has an empty body. The RASOperation attribute names the process
 * type, and for reads and delete also its model type, plus a final string. That string is a model
 * property name such as Name or Id in most cases.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.VDI.VDIStatus;
using RASAdminEngine.Processes.VDIHostPoolProc;
using System;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST;

[Route("api/VDI/HostPool")]
[RASGroupController("0-Infrastructure/VDI/Host Pool", "0-Basic Operations")]
[ApiController]
public class VDIHostPoolController : RASBaseController
{
    public VDIHostPoolController(IHeaderService headerService) : base(headerService) { }

    [HttpGet()]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(VDIHostPool[]))]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [RASOperation(typeof(GetVDIHostPoolProcModel), 
                  typeof(GetVDIHostPoolProc), 
                  nameof(GetVDIHostPoolProcModel.Name))]
    public void GetBySite([BindFromQuery] UInt32 SiteId, [BindFromQuery] String Name) { }

    [HttpGet("{id}")]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(VDIHostPool))]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [RASOperation(typeof(GetVDIHostPoolProcModel),
                  typeof(GetVDIHostPoolProc),
                  nameof(GetVDIHostPoolProcModel.Id))]
    public void Get(UInt32 id) { }

    /// <summary>
    /// Unlike the other actions, the last RASOperation argument here is a plain string literal, not
    /// a nameof expression. The documented outcomes are 201 Created with the new pool, or 409
    /// Conflict.
    /// </summary>
    [HttpPost()]
    [ProducesResponseType(StatusCodes.Status201Created, Type = typeof(VDIHostPool))]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status409Conflict)]
    [RASOperation(typeof(NewVDIHostPoolProc), "Name")]
    public void Create([InputModel] NewVDIHostPoolProcModel procModel) { }

    /// <summary>
    /// id comes from the {id} path segment and the changes come from the request body. The
    /// documented success is 204 No Content, not the updated pool.
    /// </summary>
    [HttpPut("{id}")]
    [ProducesResponseType(StatusCodes.Status204NoContent)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [RASOperation(typeof(SetVDIHostPoolProc), "Id")]
    public void Set([InputModel] SetVDIHostPoolProcModel procModel, UInt32 id) { }

    [HttpDelete("{id}")]
    [ProducesResponseType(StatusCodes.Status204NoContent)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [RASOperation(typeof(RemoveVDIHostPoolProcModel),
                  typeof(RemoveVDIHostPoolProc),
                  nameof(RemoveVDIHostPoolProcModel.Id))]
    public void Remove(UInt32 id) { }

    /// <summary>
    /// A literal Status segment outranks the {id} parameter in ASP.NET Core route precedence. As a
    /// result, GET api/VDI/HostPool/Status reaches GetStatus, not Get.
    /// </summary>
    [HttpGet("Status")]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(VDIHostPoolStatus[]))]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [RASOperation(typeof(GetVDIHostPoolStatusProcModel),
                  typeof(GetVDIHostPoolStatusProc),
                  nameof(GetVDIHostPoolStatusProcModel.Name))]
    public void GetStatus([BindFromQuery] UInt32 siteId, [BindFromQuery] String name) { }

    /// <summary>
    /// For GET api/VDI/HostPool/Status/7?siteId=2, id binds as 7 from the path and siteId as 2 from
    /// the query. The documented payload is still an array of VDIHostPoolStatus.
    /// </summary>
    [HttpGet("Status/{id}")]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(VDIHostPoolStatus[]))]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [RASOperation(typeof(GetVDIHostPoolStatusProcModel),
                  typeof(GetVDIHostPoolStatusProc),
                  nameof(GetVDIHostPoolStatusProcModel.Id))]
    public void GetStatusById([BindFromQuery] UInt32 siteId, UInt32 id) { }
}
