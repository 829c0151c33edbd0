/*
 * Input for reading custom permissions: one mandatory positional AdminId of at least 100.
 * UpdateObject and Validate return true without doing anything, so the range attribute is the only
 * check, and GetRASCustomPermissionProc reads AdminId directly.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.Interfaces;
namespace RASAdminEngine.Processes.RASCustomPermissionProc
{
    public class GetRASCustomPermissionProcModel : BaseInputModel<CustomPermissions>
    {
        [Parameter(Mandatory = true, Position = 0)]
        [ValidateRange(100, uint.MaxValue)]
        public uint AdminId { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool UpdateObject(CustomPermissions model)
        {
           
            return true;
        }

        public override bool Validate()
        {
           
            return true;
        }

    }
}
