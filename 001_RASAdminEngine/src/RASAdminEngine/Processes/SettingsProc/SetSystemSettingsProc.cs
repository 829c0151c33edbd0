using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.SettingsProc
{
    /// <summary>
    /// The class starts with the Auto Generated Param Class.
    /// </summary>

    public class SetSystemSettingsProcModel : BaseInputModel<RASSystemSettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;

        [Parameter(Mandatory = false)]
        public bool? CEPEnabled { get; set; } = null;

        /// <summary>
        /// 0 passes this range, but ValidateInputModel rejects 1 to 14, so usable values are 0 or
        /// 15 to 10080 (one week).
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(0, 10080)]//minutes in 1 week
        public uint? ResetIdleSessionAfterMins { get; set; } = null;

        [Parameter(Mandatory = false)]
        public bool? CheckForUpdateOnLaunch { get; set; } = null;


        /// <summary>
        /// Override method to update object properties with custom
        /// code. This method will be called by default object serializer.
        /// \return The method must return false if any of the object
        /// properties is failed to overwrite with input value or if any
        /// error occurred while updating the properties.
        /// </summary>
        public override bool UpdateObject(RASSystemSettings model)
        {
            // False only for a null object; every supplied field is then copied.
            if (model == null) return false;

            if (CEPEnabled != null)
                model.CEPEnabled = CEPEnabled.GetValueOrDefault();
            if (ResetIdleSessionAfterMins != null)
                model.ResetIdleSessionAfterMins = ResetIdleSessionAfterMins.GetValueOrDefault();
            // With no input, the current value is written back, the same effect as the null checks
            // above.
            model.CheckForUpdateOnLaunch = CheckForUpdateOnLaunch.GetValueOrDefault(model.CheckForUpdateOnLaunch);
            return true;
        }

        public override bool ValidateInputModel()
        {
            // Comparisons on a null uint? are false, so an omitted value passes. Example: 10
            // throws, while 0 and 15 pass.
            if (ResetIdleSessionAfterMins > 0 && ResetIdleSessionAfterMins < 15) //shortest viable timeout
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_RESETIDLESESSIONAFTERMINS_VALUE);
            return base.ValidateInputModel();
        }
    }

    /// <summary>
    /// Registered as Set/SystemSettings for API v5; it returns no data and logs at verbose level.
    /// </summary>
    [SignalRCommand("Set", "SystemSettings", typeof(SetSystemSettingsProc), typeof(SetSystemSettingsProcModel), Core.Interfaces.APIVersion.v5)]
    public class SetSystemSettingsProc : BaseProcess<SetSystemSettingsProcModel>
    {
        private readonly GenericProcessHelper GenericProcessHelper;

        public SetSystemSettingsProc(Context context)
            : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Invokes the cmdlet to make function calls.
        /// </summary>
        protected override object BeginProcess()
        {
            var newModel = new RASSystemSettings();

            GenericProcessHelper.UpdateGenObjSettings(InputModel, newModel, typeof(RASSystemSettings));
            CurrentSession.Log("RAS system settings updated.", Core.LogLevel.Verbose);
            return null;
        }
    }
}
