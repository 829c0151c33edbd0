/*
 * Answers the v5 Get command for the current administrator's permissions by delegating to a
 * permission helper bound to the caller's session. The command takes no parameters of its own.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AdminPermissionsProc
{
    public class GetCurrentAdminPermissionsProcModel : BaseInputModel
    {
    }

    [SignalRCommand(Constants.GET, Constants.CURRENT_ADMIN_PERMISSIONS, typeof(GetCurrentAdminPermissionsProc),
        typeof(GetCurrentAdminPermissionsProcModel), APIVersion.v5)]  
    public class GetCurrentAdminPermissionsProc : BaseProcess
    {
        /// <summary>
        /// Created once per process instance from CurrentSession, so every lookup runs in the
        /// session that the context supplied.
        /// </summary>
        private readonly PermProcessHelper PermProcessHelper;

        public GetCurrentAdminPermissionsProc(Context context) : base(context)
        {
            PermProcessHelper = new PermProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            return PermProcessHelper.GetCurrentAdminPermissions();
        }
    }
}
