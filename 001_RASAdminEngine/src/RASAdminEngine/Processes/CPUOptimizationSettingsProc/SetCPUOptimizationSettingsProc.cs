/*
 * Changes a site's CPU optimization settings as a partial update. The input model carries only the
 * values the caller supplied. UpdateObject copies those onto a settings object and leaves every
 * other field as it was. The process hands the model, a fresh settings object, the resolved site
 * and the APLock value to the lists helper, then logs the change and returns nothing.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Linq;
using System.Management.Automation;
using APIVersion = RASAdminEngine.Core.Interfaces.APIVersion;

namespace RASAdminEngine.Processes.CPUOptimizationSettingsProc
{
    public class SetCPUOptimizationSettingsProcModel : BaseInputModel<CPUOptimizationSettings>
    {
        [Parameter(Mandatory = false)]
        public string[] CPUExcludeList { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        /// <summary>
        /// Each usage threshold is a percentage limited to 1..100. Being nullable lets an omitted
        /// value mean "leave unchanged" rather than 0.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 100)]
        public uint? StartUsage { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 100)]
        public uint? CriticalUsage { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 100)]
        public uint? IdleUsage { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableCPUOptimization { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Replicate { get; set; }

        public override bool UpdateObject(CPUOptimizationSettings model)
        {
            // A null target reports failure through the return value instead of throwing.
            if (model == null) return false;
            // An empty array counts as not supplied, so passing no names leaves the existing
            // exclude list as it was rather than clearing it.
            if (CPUExcludeList != null && CPUExcludeList.Length > 0) model.CPUExcludeList = CPUExcludeList.ToList();
            if (EnableCPUOptimization != null) model.EnableCPUOptimization = (bool)EnableCPUOptimization;
            if (StartUsage != null) model.StartUsage = (uint)StartUsage;
            if (CriticalUsage != null) model.CriticalUsage = (uint)CriticalUsage;
            if (IdleUsage != null) model.IdleUsage = (uint)IdleUsage;
            if (Replicate != null) model.Replicate = (bool)Replicate;
            return true;
        }
    }

    [SignalRCommand(Constants.SET, RASObject.CPUOptimizationSettings,
        typeof(SetCPUOptimizationSettingsProc), typeof(SetCPUOptimizationSettingsProcModel),
        APIVersion.v5
    )]
    public class SetCPUOptimizationSettingsProc : BaseProcess<SetCPUOptimizationSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public SetCPUOptimizationSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // A SiteId of 0 means the session's current site, as in the Get process.
            if (InputModel.SiteId == 0) InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            CPUOptimizationSettings obj = new CPUOptimizationSettings();
            ListsProcessHelper.UpdateDefaultListObject(InputModel, obj, InputModel.SiteId, InputModel.APLock);

            CurrentSession.Log("RAS CPU Optimization settings updated", LogLevel.Verbose);
            // No data is returned. The outcome is visible only as the verbose log entry above.
            return null;
        }
    }
}
