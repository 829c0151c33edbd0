/*
 * Returns the web admin settings as the v5 Get WebAdminSettings command. A session that
 * authenticated locally skips the permission check, and any other session must hold exactly
 * RootAdmin permissions. Only after that check does the process look up the web admin
 * configuration service and return its settings. If no such service is found, it fails with an
 * invalid-data error.
 */
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.WebAdminSettConfig;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.WebAdminSettProc
{
    public class GetWebAdminSettProcModel : BaseInputModel
    {
    }

    [SignalRCommand("Get", "WebAdminSettings", typeof(GetWebAdminSettingsProc), typeof(GetWebAdminSettProcModel), new[] { typeof(WebAdminSettings) }, Core.Interfaces.APIVersion.v5)]
    public class GetWebAdminSettingsProc : BaseProcess<GetWebAdminSettProcModel>
    {
        private readonly PermProcessHelper PermProcessHelper;

        public GetWebAdminSettingsProc(IContext context) : base(context)
        {
            // Turning on local authentication here is what lets BeginProcess take the locally
            // authenticated branch. The permission helper is bound to the session that exists at
            // construction.
            AllowLocalAuthentication = true;
            this.PermProcessHelper = new PermProcessHelper(this.CurrentSession);
        }


        protected override object BeginProcess()
        {
            if(!CurrentSession.GetIsLocalAuthenticated())
            {
                CurrentAdminPermissions adminPermissions = this.PermProcessHelper.GetCurrentAdminPermissions();
                // The test is equality, not a minimum level, so any permission value other than
                // RootAdmin is denied.
                if (adminPermissions.Permissions != PermissionType.RootAdmin)
                    throw new RASOperationException(ErrorCode.AdminEngine_PermissionDenied, ResourceName.IDS_INSUFFICIENT_PERMISSION);
            }
            IWebAdminConfiguration config = ProcessEngine.GetService<IWebAdminConfiguration>();
            // A missing configuration service is reported as invalid data rather than returning
            // null settings to the caller.
            if (config == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_FAILED_TO_GET_WEB_ADMIN);

            return config.GetSettings(false);
        }

    }
}
