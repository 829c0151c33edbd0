/*
 * Input model for deleting a VDI pool, identified by name with an optional SiteId, by Id, or by a
 * pool object from the pipeline. Each identifying parameter is mandatory within its set and hidden
 * from REST. The model derives from the non-generic BaseInputModel, so it has no UpdateObject
 * step, only a Validate that always passes.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDIPoolProc
{
    public class RemoveVDIPoolProcModel : BaseInputModel
    {
        #region Set Name

        [Parameter(Position = 0, ParameterSetName = ParameterSets.Name, Mandatory = true)]
        [ValidateLength(1, 255)]
        [HiddenInREST]
        public string Name { get; set; }

        [Parameter(ParameterSetName = ParameterSets.Name, Mandatory = false, Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public uint SiteId { get; set; }

        #endregion

        #region Set ID

        [Parameter(ParameterSetName = ParameterSets.ID, Mandatory = true, Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public uint Id { get; set; }
        #endregion

        #region Set InputObject

        [Parameter(ParameterSetName = ParameterSets.InputObject, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [HiddenInREST]
        public VDIPool InputObject { get; set; }
        #endregion



        #region Methods

        /// <summary>
        /// With no parameter set chosen, a bare positional argument is read as the pool Id.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return ParameterSets.ID;
        }

        #endregion

        #region Base Method

        public override bool Validate()
        {
            return true;
        }
        #endregion

    }
}
