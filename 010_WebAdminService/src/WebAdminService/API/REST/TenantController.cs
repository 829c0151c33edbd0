/*
 * Manages tenants at api/Tenant: lookup by name or id, create, update, delete, and two commands on
 * a single tenant, sending an invitation and generating a hash. Each action is an empty method
 * described by its attributes. RASOperation names the proc to run and the parameter set: "Name" or
 * "Id" via nameof, or "__AllParameterSets" for creation.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.Tenant;
using RASAdminEngine.Processes.TenantProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [ApiController]
    [RASGroupController("2-Site settings", "Tenant")]
    public class TenantController : RASBaseController
    {
        public TenantController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// GET api/Tenant?Name=x documents an array, while GET api/Tenant/5 documents one tenant.
        /// The same proc serves both, switched by the parameter set.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(Tenant[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetTenantProcModel), typeof(GetTenantProc), nameof(GetTenantProcModel.Name))]
        public void GetByName([BindFromQuery] string Name) { }

        /// <summary>
        /// id is a uint, so a segment such as -1 or abc fails model binding, and [ApiController]
        /// answers 400 before the action runs.
        /// </summary>
        [HttpGet("{id}")]
        [ProducesResponseType(200, Type = typeof(Tenant))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetTenantProcModel), typeof(GetTenantProc), nameof(GetTenantProcModel.Id))]
        public void Get(uint id) { }

        /// <summary>
        /// Create documents 201 and 409 instead of 404, and takes its data only from the
        /// [InputModel] parameter.
        /// </summary>
        [HttpPost]
        [ProducesResponseType(201, Type = typeof(Tenant))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewTenantProc), "__AllParameterSets")]
        public void Create([InputModel] NewTenantProcModel procModel) { }

        [HttpPut("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetTenantProc), nameof(SetTenantProcModel.Id))]
        public void Set([InputModel] SetTenantProcModel procModel, uint id) { }

        [HttpDelete("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveTenantProcModel), typeof(RemoveTenantProc), nameof(RemoveTenantProcModel.Id))]
        public void Remove(uint id) { }

        /// <summary>
        /// SendInvitation and GenerateHash share InvokeTenantProc and the "Id" parameter set. Only
        /// the TenantCommand value on BindFromController tells them apart, and only SendInvitation
        /// accepts an input model.
        /// </summary>
        [HttpPost("{id}/SendInvitation")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(InvokeTenantProc), nameof(InvokeTenantProcModel.Id))]
        [BindFromController<TenantCommand>(TenantCommand.SendInvitation)]
        public void SendInvitation([InputModel] InvokeTenantProcModel procModel, uint id) { }

        [HttpPost("{id}/GenerateHash")]
        [ProducesResponseType(200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(InvokeTenantProcModel), typeof(InvokeTenantProc), nameof(InvokeTenantProcModel.Id))]
        [BindFromController<TenantCommand>(TenantCommand.GenerateHash)]
        public void GenerateHash(uint id) { }
    }
}
