/*
 * Returns only the CostInsightsSettings section of the reporting settings. GenericProcessHelper,
 * built from the current session, loads the ReportingSettings object with id 0, passing the
 * caller's APLock value and false as the last flag. The result is cast to ReportingSettings, and
 * everything but the cost insights section is dropped. The input model adds no parameters beyond
 * the base ones.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.CostInsightsSettingsProc
{
    public class GetCostInsightsSettingsProcModel : BaseInputModel
    {
    }

    /// <summary>
    /// Get-RASCostInsightsSettings
    /// </summary>
    [SignalRCommand(Verbs.Get, Nouns.CostInsightsSettings, typeof(GetCostInsightsSettingsProc), typeof(GetCostInsightsSettingsProcModel), APIVersion.v5)]
    public class GetCostInsightsSettingsProc : BaseProcess<GetCostInsightsSettingsProcModel>
    {
        private readonly GenericProcessHelper GenericProcessHelper;

        public GetCostInsightsSettingsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(this.CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Requesting a lock on Server causes failures (1 tool -> 1 site) if multiple admins  running GUI/powershell on BYOD, Mobile, Shared, VDI sites
            return ((ReportingSettings) GenericProcessHelper.GetGenObjSettings(typeof (ReportingSettings), 0, InputModel.APLock, false)).CostInsightsSettings;
        }
    }
}
