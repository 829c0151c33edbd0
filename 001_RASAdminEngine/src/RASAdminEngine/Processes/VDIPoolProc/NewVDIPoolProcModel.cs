/*
 * Input model for creating a VDI pool, with a mandatory name, an optional SiteId, and Description
 * and Enabled settings that apply in every parameter set. UpdateObject copies the name and both
 * settings onto the new pool.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDIPoolProc
{
    public class NewVDIPoolProcModel : BaseInputModel<VDIPool>
    {
        #region Properties

        [Parameter(Mandatory = true, ParameterSetName = ParameterSets.Name, Position = 0)]
        [ValidateLength(1, 255)]
        public String Name { get; set; }

        [Parameter(ParameterSetName = ParameterSets.Name,Mandatory = false,Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public String Description { get; set; }

        /// <summary>
        /// A plain bool, so omitting it means false and the pool is created disabled.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool Enabled { get; set; }
        #endregion

        #region Methods

        public override string DefaultParameterSetName()
        {
            return ParameterSets.Name;
        }

        #endregion

        #region Base Methods

        /// <summary>
        /// Copies without checking whether a value was supplied: an omitted Description writes
        /// null, and an omitted Enabled writes false over whatever the model held.
        /// </summary>
        public override bool UpdateObject(VDIPool model)
        {
            model.Name = this.Name;
            model.Description = this.Description;
            model.Enabled = this.Enabled;
            return true;
        }

        public override bool Validate()
        {
            return true;
        }
        #endregion

    }
}
