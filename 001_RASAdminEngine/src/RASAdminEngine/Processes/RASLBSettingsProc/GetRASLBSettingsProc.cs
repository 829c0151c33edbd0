/*
 * Returns the load-balancing settings object for one site. A SiteId of 0 is replaced by the
 * session's current site before GenericProcessHelper fetches the settings, and the result is cast
 * to RASLBSettings.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RASLBSettingsProc
{
    [SignalRCommand("Get", "RASLBSettings", typeof(GetRASLBSettingsProc), typeof(GetRASLBSettingsProcModel))]
    public class GetRASLBSettingsProc : BaseProcess<GetRASLBSettingsProcModel>
    {
        private GenericProcessHelper GenericProcessHelper;
        public GetRASLBSettingsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            return (RASLBSettings)GenericProcessHelper.GetGenObjSettings(typeof(RASLBSettings), InputModel.SiteId);
        }

    }
}
