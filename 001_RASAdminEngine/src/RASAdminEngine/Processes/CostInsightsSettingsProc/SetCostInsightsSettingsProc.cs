/*
 * Updates the cost insights section of the reporting settings. The input model's UpdateObject
 * copies the optional Enabled and Port parameters onto a ReportingSettings instance. BeginProcess
 * hands a fresh ReportingSettings and the input model to GenericProcessHelper.UpdateGenObjSettings
 * for object id 0. It then logs a verbose message and returns null, so the command writes no
 * output.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.CostInsightsSettingsProc
{
    public class SetCostInsightsSettingsProcModel : BaseInputModel<ReportingSettings>
    {
        // Parameters must match cmdline SetCostInsightsSettings cmdlet
        [System.Management.Automation.Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        internal string Path { get; set; }

        [System.Management.Automation.Parameter(Mandatory = false)]
        [ValidateRange(0, 65535)]
        public System.UInt32? Port { get; set; }

        /// <summary>
        /// Merges only the parameters the caller supplied, and throws on a null model. Example:
        /// Port null with a current port of 8080 keeps 8080, while Port 9000 replaces it; Enabled
        /// behaves the same way. It returns true whenever the model is non-null.
        /// </summary>
        public override bool UpdateObject(ReportingSettings model)
        {
            if (model == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            model.CostInsightsSettings.Enabled = this.Enabled.GetValueOrDefault(model.CostInsightsSettings.Enabled);

            model.CostInsightsSettings.Port = this.Port.GetValueOrDefault(model.CostInsightsSettings.Port);

            return true;
        }
    }

    /// <summary>
    /// Set-RASCostInsightsSettings
    /// </summary>
    [SignalRCommand(Verbs.Set, Nouns.CostInsightsSettings, typeof(SetCostInsightsSettingsProc), typeof(SetCostInsightsSettingsProcModel), APIVersion.v5)]
    public class SetCostInsightsSettingsProc : BaseProcess<SetCostInsightsSettingsProcModel>
    {
        private readonly GenericProcessHelper GenericProcessHelper;

        public SetCostInsightsSettingsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(this.CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The helper receives an empty ReportingSettings together with the input model for
            // object id 0. The null return means no result object is written.
            var model = new ReportingSettings();
            GenericProcessHelper.UpdateGenObjSettings(InputModel, model, typeof(ReportingSettings), 0);
            CurrentSession.Log("RAS Cost Insights settings updated", LogLevel.Verbose);
            return null;
        }
    }
}
