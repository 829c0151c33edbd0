/*
 * Input model for changing an existing VDI pool. The pool is chosen by name with an optional
 * SiteId, by Id, or by a piped pool object, and NewName, Description, Enabled and WildCard hold
 * the changes. Validate refuses a call that changes nothing. UpdateObject writes only the values
 * that were supplied, so omitted settings keep the pool's current values.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDIPoolProc
{
    public class SetVDIPoolProcModel : BaseInputModel<VDIPool>
    {
        #region Set Name

        [Parameter(Position = 0, ParameterSetName = ParameterSets.Name, Mandatory = true)]
        [ValidateLength(1, 255)]
        [HiddenInREST]
        public string Name { get; set; }

        [Parameter(ParameterSetName = ParameterSets.Name, Mandatory = false, Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public UInt32 SiteId { get; set; }

        #endregion

        #region Set ID

        [Parameter(ParameterSetName = ParameterSets.ID, Mandatory = true, Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public UInt32 Id { get; set; }
        #endregion

        #region Set InputObject

        [Parameter(ParameterSetName = ParameterSets.InputObject, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [HiddenInREST]
        public VDIPool InputObject { get; set; }
        #endregion



        #region Common Set

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string NewName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string Description { get; set; }

        /// <summary>
        /// Nullable so that "not given" can be told apart from false; also accepted under the name
        /// Enable.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("Enable")]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string WildCard { get; set; }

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
            // The ValidateLength attributes already reject empty strings, so these IsNullOrEmpty
            // checks in effect test whether a value was supplied.
            if (!string.IsNullOrEmpty(NewName))
                model.Name = NewName;

            if (!string.IsNullOrEmpty(Description))
                model.Description = Description;

            // A null value keeps the current state. Example: with Enabled null and model.Enabled
            // true, the pool stays enabled; with Enabled false, it becomes disabled.
            model.Enabled = Enabled ?? model.Enabled;

            if (!string.IsNullOrEmpty(WildCard))
                model.WildCard = WildCard;

            return true;
        }

        public override bool Validate()
        {
            // When all four change parameters are absent, with Enabled having no value, the call
            // fails with "Missing parameters".
            if (string.IsNullOrEmpty(NewName) && string.IsNullOrEmpty(Description) && !Enabled.HasValue && string.IsNullOrEmpty(WildCard))
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            return true;
        }
        #endregion
    }
}
