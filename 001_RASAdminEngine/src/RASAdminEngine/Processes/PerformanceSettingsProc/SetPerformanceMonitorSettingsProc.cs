/*
 * Updates the performance monitor section of the reporting settings. The input model takes
 * optional Enabled, Server and Port parameters, and its UpdateObject copies only the supplied ones
 * onto PerformanceSettings. BeginProcess builds a fresh ReportingSettings and passes it with the
 * input model to GenericProcessHelper.UpdateGenObjSettings for object id 0. It then logs a verbose
 * message and returns null.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Processes.PerformanceSettingsProc
{
    public class SetPerformanceMonitorSettingsProcModel : BaseInputModel<ReportingSettings>
    {
        // Parameters must match cmdline SetPerformanceMonitorSettings cmdlet
        // UpdateObject translates these to model outputs
        // CmdLet parameters
        [System.Management.Automation.Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [System.Management.Automation.Parameter(Mandatory = false)]
        [ValidateServer]
        public string Server { get; set; }

        /// <summary>
        /// The range here is 1 to 65535, so 0 is rejected. The cost insights Port, by contrast,
        /// allows 0.
        /// </summary>
        [System.Management.Automation.Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]
        public System.UInt32? Port { get; set; }

        /// <summary>
        /// Throws on a null model and otherwise always returns true. A null Enabled or Port keeps
        /// the current value. Server is replaced only when non-empty, so passing an empty string
        /// cannot clear it. Example: Server "host1" with Port null changes the server and keeps the
        /// existing port.
        /// </summary>
        public override bool UpdateObject(ReportingSettings model)
        {
            if (model == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            #region Validation

            model.PerformanceSettings.Enabled = this.Enabled.GetValueOrDefault(model.PerformanceSettings.Enabled);

            if (!string.IsNullOrEmpty(this.Server))
                model.PerformanceSettings.Server = this.Server;

            model.PerformanceSettings.Port = this.Port.GetValueOrDefault(model.PerformanceSettings.Port);

            return true;
            #endregion Validation
        }
    }

    /// <summary>
    /// Set-RASPerformanceMonitorSettings
    /// </summary>
    [SignalRCommand(Verbs.Set, Nouns.PerformanceMonitorSettings, typeof(SetPerformanceMonitorSettingsProc), typeof(SetPerformanceMonitorSettingsProcModel), APIVersion.v5)]
    public class SetPerformanceMonitorSettingsProc : BaseProcess<SetPerformanceMonitorSettingsProcModel>
    {
        private readonly GenericProcessHelper GenericProcessHelper;

        public SetPerformanceMonitorSettingsProc(Context context) : base(context)
        {
           GenericProcessHelper = new GenericProcessHelper(this.CurrentSession);
        }

        protected override object BeginProcess()
        {
            var model = new ReportingSettings();
            GenericProcessHelper.UpdateGenObjSettings(InputModel, model, typeof(ReportingSettings), 0);
            CurrentSession.Log("RAS Performance settings updated", LogLevel.Verbose);
            return null;
        }
    }
}
