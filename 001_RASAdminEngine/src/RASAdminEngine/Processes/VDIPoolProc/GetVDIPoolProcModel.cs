/*
 * Input model for reading VDI pools, in which every parameter is optional and hidden from REST.
 * Because the Name set is the default, a call without arguments selects that set with a null Name,
 * which the process treats as a request for all pools. Name and SiteId belong to the Name set and
 * Id to its own ID set. Validation and update do nothing.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using System;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDIPoolProc
{
    public class GetVDIPoolProcModel : BaseInputModel<VDIPool>
    {
        #region Set Name

        [Parameter(Position = 0,ParameterSetName = ParameterSets.Name,Mandatory = false)]
        [ValidateLength(1, 255)]
        [HiddenInREST]
        public string Name { get; set; }

        [Parameter(ParameterSetName = ParameterSets.Name,Mandatory = false,Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public UInt32 SiteId { get; set; }

        #endregion

        #region Set ID

        [Parameter(ParameterSetName = ParameterSets.ID, Mandatory = false, Position =0)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public UInt32 Id { get; set; }

        #endregion

        #region Methods

        public override string DefaultParameterSetName()
        {
            return ParameterSets.Name;
        }

        #endregion

        #region Base Methods

        public override bool UpdateObject(VDIPool model)
        {
            return true;
        }

        public override bool Validate()
        {
            return true;
        }
        #endregion
    }
}
