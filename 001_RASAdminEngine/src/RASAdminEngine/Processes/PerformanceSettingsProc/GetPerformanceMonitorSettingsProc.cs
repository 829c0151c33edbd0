/*
 * Reads the ReportingSettings object with id 0 through GenericProcessHelper, using the caller's
 * APLock value, and returns its PerformanceSettings section. Before returning, it looks up an
 * IWebAdminConfiguration service from the process engine. If one is registered, it is given the
 * performance settings to update its performance monitor host. Without that service, the settings
 * are returned untouched.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.PerformanceSettingsProc
{
    public class GetPerformanceMonitorSettingsProcModel : BaseInputModel
    {
    }

    /// <summary>
    /// Get-RASPerformanceMonitorSettings
    /// </summary>
    [SignalRCommand(Verbs.Get, Nouns.PerformanceMonitorSettings, typeof(GetPerformanceMonitorSettingsProc), typeof(GetPerformanceMonitorSettingsProcModel), APIVersion.v5)]
    public class GetPerformanceMonitorSettingsProc : BaseProcess<GetPerformanceMonitorSettingsProcModel>
    {
        private readonly GenericProcessHelper GenericProcessHelper;

        public GetPerformanceMonitorSettingsProc(Context context) : base(context)
        {
           GenericProcessHelper = new GenericProcessHelper(this.CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Requesting a lock on Server causes failures (1 tool -> 1 site) if multiple admins  running GUI/powershell on BYOD, Mobile, Shared, VDI sites
            var settings = (ReportingSettings) GenericProcessHelper.GetGenObjSettings(typeof (ReportingSettings), 0, InputModel.APLock, false);

            IWebAdminConfiguration webAdmin = ProcessEngine.GetService<IWebAdminConfiguration>();
            // GetService may yield null, in which case the host update is skipped rather than
            // failing.
            if (null != webAdmin)
                webAdmin.UpdatePerfMonHost(settings.PerformanceSettings);

            return settings.PerformanceSettings;
        }
    }
}
