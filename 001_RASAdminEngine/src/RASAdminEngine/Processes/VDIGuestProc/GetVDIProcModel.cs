/*
 * Shared input model for VDI Get commands that take only an optional site: SiteId must be 1 or
 * more when given and stays 0 otherwise, and Validate accepts everything.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDIGuestProc
{
    public class GetVDIProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool Validate()
        {
            return true;
        }

    }
}
