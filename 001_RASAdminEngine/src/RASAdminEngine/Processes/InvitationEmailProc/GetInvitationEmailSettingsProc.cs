/*
 * Exposes a Get command for the invitation email settings. The input model is empty and selects
 * nothing. The process reads the settings object through the generic helper, passing along the
 * caller's AP lock flag, and returns whatever the helper yields.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.InvitationEmailProc
{
    public class GetInvitationEmailSettingsProcModel : BaseInputModel
    {
    }

    [SignalRCommand("Get", "InvitationEmailSettings", typeof(GetInvitationEmailSettingsProc), typeof(GetInvitationEmailSettingsProcModel), APIVersion.v5)]
    public class GetInvitationEmailSettingsProc : BaseProcess<BaseInputModel>
    {
        private readonly GenericProcessHelper GenericProcessHelper;
        public GetInvitationEmailSettingsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Passes 0 as the second argument and false as the last one. The returned settings
            // object is the command's result.
            return GenericProcessHelper.GetGenObjSettings(typeof(InvitationEmailSettings), 0, InputModel.APLock, false);
        }
    }
}
