/*
 * Changes one custom permission entry of an administrator. BeginProcess loads the admin account by
 * AdminId and, when its permission type is not CustomAdmin, logs a warning naming that type but
 * goes on. It then passes the whole input model, the CustomPermissions type and AdminId to
 * PermProcessHelper.UpdatePermObj and returns no output.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Interface;

namespace RASAdminEngine.Processes.RASCustomPermissionProc
{
    public class SetRASCustomPermissionProc : BaseProcess<SetRASCustomPermissionProcModel>
    {
        AdminProcessHelper AdminProcessHelper;
        PermProcessHelper PermProcessHelper;
        public SetRASCustomPermissionProc(IContext context) : base(context)
        {
            AdminProcessHelper = new AdminProcessHelper(this.CurrentSession);
            PermProcessHelper = new PermProcessHelper(this.CurrentSession);
        }

        protected override object BeginProcess()
        {
            RASAdminAccount adminAccount = new RASAdminAccount();
            this.AdminProcessHelper.GetAdminObjByID(adminAccount, this.InputModel.AdminId, false);

            // A type mismatch is only logged, so the update below still runs for a non-custom
            // administrator.
            if (adminAccount.Permissions != PermissionType.CustomAdmin)
            {
                string strVerbose = $"The modified administrator is a {adminAccount.Permissions.ToString()}.";
                CurrentSession.Log(strVerbose, LogLevel.Warning);
            }


            this.PermProcessHelper.UpdatePermObj(this.InputModel, typeof(CustomPermissions), this.InputModel.AdminId);
            return null;
        }
    }
}
