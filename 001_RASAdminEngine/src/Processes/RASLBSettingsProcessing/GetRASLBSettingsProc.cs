/*
 * Input model with one optional site identifier; it accepts every parameter set and its Validate
 * never rejects input.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RASLBSettingsProc
{
    public class GetRASLBSettingsProcModel : BaseInputModel
    {
        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool Validate()
        {
            return true;
        }

        /// <summary>
        /// The range check refuses an explicit 0, so SiteId is 0 only when the caller leaves it
        /// out.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; } = 0;
    }
}
