/*
 * Reads the CPU optimization settings of one site. The process resolves the target site, has the
 * lists helper fill a fresh settings object for that site, and returns that same object.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.CPUOptimizationSettingsProc
{
    public class GetCPUOptimizationSettingsProcModel : BaseInputModel
    {
        /// <summary>
        /// When left at 0, BeginProcess replaces it with the session's current site, so a caller
        /// can omit it to read their own site.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    [SignalRCommand(Constants.GET, RASObject.CPUOptimizationSettings,
        typeof(GetCPUOptimizationSettingsProc), typeof(GetCPUOptimizationSettingsProcModel),
        APIVersion.v5
    )]
    public class GetCPUOptimizationSettingsProc : BaseProcess<GetCPUOptimizationSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public GetCPUOptimizationSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0) InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            var obj = new CPUOptimizationSettings();
            // APLock from the base input model is passed through unchanged. The helper works on
            // obj, and the same instance is returned afterwards.
            this.ListsProcessHelper.GetDefaultListObject(obj, InputModel.SiteId, InputModel.APLock);
            return obj;
        }
    }
}
