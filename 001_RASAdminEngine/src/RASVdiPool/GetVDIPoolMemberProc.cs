/*
 * Input model for reading VDI pool members; it adds an optional member Id, from 1 upward, that is
 * hidden from REST.
 */
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.VDIPoolProc
{
    public class GetVDIPoolMemberProcModel : VDIPoolMemberProcModel
    {
        [Parameter(Mandatory = false)]
        [@ValidateRange(1u, 4294967295u)]
        [HiddenInREST]
        public uint? Id { get; set; }
    }
}
