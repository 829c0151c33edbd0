/*
 * Base input model for VDI pool member operations. It holds three ways to pick the pool: by name
 * with an optional SiteId, by Id, or by a piped pool object, all hidden from REST. Its
 * UpdateObject and Validate are no-ops that return true. Subclasses such as the member-removal
 * model override UpdateObject to make the actual change.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDIPoolProc
{
    public class VDIPoolMemberProcModel : BaseInputModel<VDIPool>
    {
        #region Set Name

        [Parameter(ParameterSetName = ParameterSets.Name, Mandatory = true, Position = 0)]
        [ValidateLength(1, 255)]
        [HiddenInREST]
        public string VDIPoolName { get; set; }
        [Parameter(ParameterSetName = ParameterSets.Name, Mandatory = false, Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public UInt32 SiteId { get; set; }
        #endregion

        #region Set ID

        [Parameter(ParameterSetName = ParameterSets.ID, Mandatory = true, Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public uint VDIPoolId { get; set; }
        #endregion

        #region Set InputObject

        [Parameter(ParameterSetName = ParameterSets.InputObject, Position = 0, Mandatory = true,ValueFromPipeline = true)]
        [HiddenInREST]
        public VDIPool InputObject { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// With no parameter set chosen, a bare positional argument is read as VDIPoolId.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return ParameterSets.ID;
        }
        #endregion

        #region Base Methods

        public override bool UpdateObject(VDIPool Model)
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
