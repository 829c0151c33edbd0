/*
 * Reads the custom permissions of one administrator. The helper fetches the permission object for
 * the given admin id, and ParseObj turns it into what the command returns.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.CustomPermissionProc
{
    public class GetCustomPermissionProcModel : BaseInputModel
    {
        /// <summary>
        /// Ids below 100 are rejected by the range attribute.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0)]
        [ValidateRangeAttribute(100, uint.MaxValue)]
        public uint AdminId { get; set; }
    }

    [SignalRCommand(Constants.GET, Constants.CUSTOM_PERMISSION, typeof(GetCustomPermissionProc),
        typeof(GetCustomPermissionProcModel), APIVersion.v5)]
    public class GetCustomPermissionProc : BaseProcess<GetCustomPermissionProcModel>
    {
        private readonly PermProcessHelper PermProcessHelper;

        public GetCustomPermissionProc(IContext context) : base(context)
        {
            PermProcessHelper = new PermProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The value from GetPermObj must be cast. The cast throws InvalidCastException if it
            // is not a CustomPermissions.
            var customPerm = (CustomPermissions)PermProcessHelper.GetPermObj(typeof(CustomPermissions), InputModel.AdminId);
            return PermProcessHelper.ParseObj(customPerm);
        }
    }
}
