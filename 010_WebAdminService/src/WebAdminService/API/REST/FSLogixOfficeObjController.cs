/*
 * Declares, as an abstract base, the FSLogix Office container endpoints beneath
 * {id}/FSLogix/OfficeContainer. They read and update the container settings and add, list and
 * remove entries in four sub-lists: user inclusions, user exclusions, CCD locations and VHD
 * locations. The action bodies are empty; attributes carry the behavior by naming a proc model, a
 * proc type and a parameter set. Reads use the "Id" set and writes use "Id-Office".
 * RASGroupOperation puts each sub-list's three actions under one label.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.UserProfile.FSLogix;
using RASAdminEngine.Processes.FSLogixProc;
using System.Collections.Generic;
using System.Linq;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// The routes here are relative, and the prefix comes from the deriving controller. The
    /// class-level binding names "OfficeContainer", where the general-settings base names
    /// "GeneralSettings".
    /// </summary>
    [BindFromController(true, "OfficeContainer")]
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class FSLogixOfficeObjController : RASBaseController
    {
        /// <summary>
        /// Only forwards the header service to RASBaseController; the class holds no state of its
        /// own.
        /// </summary>
        public FSLogixOfficeObjController(IHeaderService headerService) : base(headerService) { }

        #region Office

        /// <summary>
        /// Retrieves the office specific settings from the specified fslogix container
        /// </summary>
        /// <param name="id">The container Id</param>
        [HttpGet("{id}/FSLogix/OfficeContainer")]
        [ProducesResponseType(200, Type = typeof(OfficeContainerSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixProcModel), typeof(GetFSLogixProc), "Id")]
        public void GetOffice(uint id)
        {
        }

        /// <summary>
        /// Unlike GetOffice, this action forces and reuses its parameter set, "Id-Office". The new
        /// settings come from the request body through [InputModel], and id comes from the route.
        /// </summary>
        [HttpPut("{id}/FSLogix/OfficeContainer")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetFSLogixProc), "Id-Office", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void UpdateOffice([InputModel] SetFSLogixOfficeProcModel procModel, uint id)
        {

        }
        #endregion Office

        #region Office User Inclusion
        /// <summary>
        /// User inclusion and exclusion share the same add, get and remove proc types. Only the
        /// FSLogixListType bound here separates the two lists, and this region uses Include. Add
        /// declares 201 on success and 409 on a conflict.
        /// </summary>
        [HttpPost("{id}/FSLogix/OfficeContainer/UserInclusion")]
        [ProducesResponseType(201)] // Created
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)] // Conflict
        [RASOperation(typeof(AddFSLogixUserProc), "Id-Office", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Inclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Include)]
        public void AddOfficeUserInclusion([InputModel] AddFSLogixUserProcModel procModel, uint id)
        {
        }

        /// <summary>
        /// Returns the inclusion list as List&lt;UserFilter&gt;, read under the plain "Id"
        /// parameter set as GetOffice is.
        /// </summary>
        [HttpGet("{id}/FSLogix/OfficeContainer/UserInclusion")]
        [ProducesResponseType(200, Type = typeof(List<UserFilter>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixUserProcModel), typeof(GetFSLogixUserProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Inclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Include)]
        public void GetOfficeUserInclusion(uint id)
        {
        }

        /// <summary>
        /// Removal takes its entry from the request body, not the URL, so a DELETE here carries a
        /// RemoveFSLogixUserProcModel payload.
        /// </summary>
        [HttpDelete("{id}/FSLogix/OfficeContainer/UserInclusion")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveFSLogixUserProc), "Id-Office", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Inclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Include)]
        public void RemoveOfficeUserInclusion([InputModel] RemoveFSLogixUserProcModel procModel, uint id)
        {
        }
        #endregion Office User Inclusion

        #region Office User Exclusion
        /// <summary>
        /// Matches AddOfficeUserInclusion except for FSLogixListType.Exclude and the group label.
        /// Both reach AddFSLogixUserProc, so a change to that proc affects both lists.
        /// </summary>
        [HttpPost("{id}/FSLogix/OfficeContainer/UserExclusion")]
        [ProducesResponseType(201)] // Created
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)] // Conflict
        [RASOperation(typeof(AddFSLogixUserProc), "Id-Office", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Exclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Exclude)]
        public void AddOfficeUserExclusion([InputModel] AddFSLogixUserProcModel procModel, uint id)
        {
        }

        /// <summary>
        /// Reads the exclusion list with the same proc as the inclusion read; Exclude selects which
        /// list is returned.
        /// </summary>
        [HttpGet("{id}/FSLogix/OfficeContainer/UserExclusion")]
        [ProducesResponseType(200, Type = typeof(List<UserFilter>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixUserProcModel), typeof(GetFSLogixUserProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Exclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Exclude)]
        public void GetOfficeUserExclusion(uint id)
        {
        }

        /// <summary>
        /// Removes an entry from the exclusion list, and that entry comes in the DELETE body.
        /// </summary>
        [HttpDelete("{id}/FSLogix/OfficeContainer/UserExclusion")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveFSLogixUserProc), "Id-Office", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("User Exclusions")]
        [BindFromController<FSLogixListType>(FSLogixListType.Exclude)]
        public void RemoveOfficeUserExclusion([InputModel] RemoveFSLogixUserProcModel procModel, uint id)
        {
        }
        #endregion Office User Exclusion

        #region Office CCD Location
        /// <summary>
        /// CCD locations have their own proc types, so no FSLogixListType binding is needed here.
        /// Add may answer 409 on a conflict.
        /// </summary>
        [HttpPost("{id}/FSLogix/OfficeContainer/CCDLocations")]
        [ProducesResponseType(201)] // Created
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)] // Conflict
        [RASOperation(typeof(AddFSLogixCCDLocationProc), "Id-Office", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("CCD Locations")]
        public void AddOfficeCCDLocation([InputModel] AddFSLogixCCDLocationProcModel procModel, uint id)
        {
        }

        /// <summary>
        /// Returns the CCD locations as a plain List&lt;string&gt;, read under the "Id" parameter
        /// set.
        /// </summary>
        [HttpGet("{id}/FSLogix/OfficeContainer/CCDLocations")]
        [ProducesResponseType(200, Type = typeof(List<string>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixCCDLocationProcModel), typeof(GetFSLogixCCDLocationProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("CCD Locations")]
        public void GetOfficeCCDLocation(uint id)
        {
        }

        /// <summary>
        /// Removal reads the locations from the body model rather than from the route.
        /// </summary>
        [HttpDelete("{id}/FSLogix/OfficeContainer/CCDLocations")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveFSLogixCCDLocationProc), "Id-Office", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("CCD Locations")]
        public void RemoveOfficeCCDLocation([InputModel] RemoveFSLogixCCDLocationProcModel procModel, uint id)
        {
        }
        #endregion Office CCD Locations

        #region Office VHD Locations
        /// <summary>
        /// VHD locations follow the same add, get and remove pattern as CCD locations. They use
        /// VHD-specific proc types and the "Id-Office" set for writes.
        /// </summary>
        [HttpPost("{id}/FSLogix/OfficeContainer/VHDLocations")]
        [ProducesResponseType(201)] // Created
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)] // Conflict
        [RASOperation(typeof(AddFSLogixVHDLocationProc), "Id-Office", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("VHD Locations")]
        public void AddOfficeVHDLocation([InputModel] AddFSLogixVHDLocationProcModel procModel, uint id)
        {
        }

        /// <summary>
        /// Returns the VHD locations as a plain List&lt;string&gt;, read under the "Id" parameter
        /// set.
        /// </summary>
        [HttpGet("{id}/FSLogix/OfficeContainer/VHDLocations")]
        [ProducesResponseType(200, Type = typeof(List<string>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFSLogixVHDLocationProcModel), typeof(GetFSLogixVHDLocationProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("VHD Locations")]
        public void GetOfficeVHDLocation(uint id)
        {
        }

        /// <summary>
        /// As with the other removals, the item to delete is sent in the request body.
        /// </summary>
        [HttpDelete("{id}/FSLogix/OfficeContainer/VHDLocations")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveFSLogixVHDLocationProc), "Id-Office", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("VHD Locations")]
        public void RemoveOfficeVHDLocation([InputModel] RemoveFSLogixVHDLocationProcModel procModel, uint id)
        {
        }
        #endregion Office VHD Locations

    }

}
