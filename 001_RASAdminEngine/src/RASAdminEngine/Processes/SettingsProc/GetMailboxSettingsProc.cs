/*
 * Returns the mailbox settings: the model adds no parameters, so the default list object is
 * fetched for site 0 into a new RASMailboxSettings, which is returned.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;


namespace RASAdminEngine.Processes.SettingsProc
{
    public class GetMailboxSettingsProcModel : BaseInputModel { }

    [SignalRCommand("Get", "MailboxSettings", typeof(GetMailboxSettingsProc), typeof(GetMailboxSettingsProcModel), APIVersion.v5)]
    public class GetMailboxSettingsProc : BaseProcess<GetMailboxSettingsProcModel>
    {
        readonly ListsProcessHelper ListsProcessHelper;

        public GetMailboxSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            RASMailboxSettings settingsObj = new RASMailboxSettings();

            // GetDefaultListObject fills settingsObj in place; the site is fixed at 0 rather than
            // resolved from the session.
            ListsProcessHelper.GetDefaultListObject(settingsObj, 0, InputModel.APLock, false);

            return settingsObj;
        }
    }
}
