/*
 * Exposes RDS group operations over HTTP under api/RDSGroups, mapping each route to an engine
 * process: list or fetch groups, create, update and delete a group, and list, add or remove its
 * members. Some handlers fill the base class's CurrentModel, cast to the ModelType declared on the
 * RASOperation attribute. Others receive a body-bound model through the InputModel attribute. In
 * both cases, route and query values are copied into the model before ProcessRequest runs the
 * matching process. Reads return the process result with 200, and writes answer 201 or 204.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.RDSProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Helpers;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    [ApiController]
    [Route("api/[controller]")]
    public class RDSGroupsController : RASBaseController
    {
        public RDSGroupsController(IHeaderService headerService)
            : base(headerService)
        {
        }

        /// <summary>
        /// Lists groups for a site, optionally narrowed by Name; it uses the "Name" parameter set,
        /// while the id lookup below shares the same model type under the "Id" set.
        /// </summary>
        [HttpGet]
        [RASOperation(ParameterSetName = "Name", ModelType = typeof(GetRDSGroupProcModel))]
        [ProducesResponseType(200, Type = typeof(RDSGroup[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetBySite([FromQuery]UInt32 SiteId, [FromQuery]String Name)
        {
            // The cast relies on CurrentModel being a GetRDSGroupProcModel as ModelType declares,
            // and both fields must be set before the parameterless ProcessRequest call reads the
            // model.
            var procModel = (GetRDSGroupProcModel)CurrentModel;
            procModel.SiteId = SiteId;
            procModel.Name = Name;
            var res = await ProcessRequest<GetRDSGroupProc>();
            return Ok(res);
        }

        [HttpGet("{id}")]
        [RASOperation(ParameterSetName = "Id", ModelType = typeof(GetRDSGroupProcModel))]
        [ProducesResponseType(200, Type = typeof(RDSGroup))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> Get(UInt32 id)
        {
            var procModel = (GetRDSGroupProcModel)CurrentModel;
            procModel.Id = id;
            var res = await ProcessRequest<GetRDSGroupProc>();
            return Ok(res);
        }

        [HttpPost]
        [ProducesResponseType(201, Type = typeof(RDSGroup))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(ParameterSetName = "__AllParameterSets")]
        public async Task<IActionResult> Create([InputModel] NewRDSGroupProcModel procModel)
        {
            // A null model means body binding failed; it is reported as an InvalidArgument
            // RASOperationException naming the model type instead of reaching the process.
            if (procModel == null)
                throw new RASOperationException("Failed to bind to " + TypeHelper.TypeName<NewRDSGroupProcModel>(procModel), RASErrorCategory.InvalidArgument);
            // Only Name is recorded in the bound-parameter list, whatever other properties the
            // body supplied.
            procModel.SetBoundParameters(new System.Collections.Generic.List<String> { nameof(NewRDSGroupProcModel.Name) });
            var res = await ProcessRequest<NewRDSGroupProc>(procModel);
            // Answers 201 with the process result, the created group, as the body.
            return StatusCode(201, res);
        }

        [HttpPut("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(ParameterSetName = "Id")]
        public async Task<IActionResult> Set([InputModel] SetRDSGroupProcModel procModel, UInt32 id)
        {
            if (procModel == null)
                throw new RASOperationException("Failed to bind to " + TypeHelper.TypeName<SetRDSGroupProcModel>(procModel), RASErrorCategory.InvalidArgument);
            // The route id overwrites any Id given in the body, so the URL decides which group is
            // updated.
            procModel.Id = id;
            var res = await ProcessRequest<SetRDSGroupProc>(procModel);
            // The process result is not sent back; the reply is an empty 204.
            return StatusCode(204);
        }

        [HttpDelete("{id}")]
        [RASOperation(ParameterSetName = "Id", ModelType = typeof(RemoveRDSGroupProcModel))]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> Remove(UInt32 id)
        {
            // The model comes from CurrentModel, as in the Get handlers, and only needs the route
            // id before the process runs.
            var procModel = (RemoveRDSGroupProcModel)CurrentModel;
            procModel.Id = id;
            var res = await ProcessRequest<RemoveRDSGroupProc>();
            return StatusCode(204);
        }

        [HttpGet("{groupId}/Members")]
        [RASOperation(ParameterSetName = "GroupId", ModelType = typeof(GetRDSGroupMemberProcModel))]
        [ProducesResponseType(200, Type = typeof(RDS[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetAllMembers(UInt32 groupId)
        {
            var procModel = (GetRDSGroupMemberProcModel)CurrentModel;
            procModel.GroupId = groupId;
            // The route value is both assigned and explicitly listed as bound, because this model
            // is filled from the route rather than from a body.
            procModel.SetBoundParameters(new System.Collections.Generic.List<String> { nameof(procModel.GroupId) });
            var res = await ProcessRequest<GetRDSGroupMemberProc>();
            return Ok(res);
        }

        [HttpDelete("{groupId}/Members/{rdsid}")]
        [RASOperation(ParameterSetName = "GroupIDWithRDSID", ModelType = typeof(RemoveRDSGroupMemberProcModel))]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> RemoveMember(UInt32 groupId, UInt32 rdsid)
        {
            var procModel = (RemoveRDSGroupMemberProcModel)CurrentModel;
            procModel.GroupId = groupId;
            procModel.RDSId = rdsid;
            // Both route values are recorded as bound, matching the two keys of the
            // "GroupIDWithRDSID" parameter set.
            procModel.SetBoundParameters(new System.Collections.Generic.List<String> { nameof(procModel.GroupId), nameof(procModel.RDSId) });
            var res = await ProcessRequest<RemoveRDSGroupMemberProc>();
            return StatusCode(204);
        }

        [HttpPost("{groupId}/Members")]
        [RASOperation(ParameterSetName = "GroupIDWithRDSID", ModelType = typeof(AddRDSGroupMemberProcModel))]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        public async Task<IActionResult> CreateMember([InputModel]AddRDSGroupMemberProcModel procModel, UInt32 groupId)
        {
            if (procModel == null)
                throw new RASOperationException("Failed to bind to " + TypeHelper.TypeName<AddRDSGroupMemberProcModel>(procModel), RASErrorCategory.InvalidArgument);
            // The route groupId overwrites any GroupId in the body, so the member is added to the
            // group named in the URL.
            procModel.GroupId = groupId;
            var res = await ProcessRequest<AddRDSGroupMemberProc>(procModel);
            // Answers 201 with no body, unlike group creation, which returns the created object.
            return StatusCode(201);
        }
    }
}
