using System.Linq;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Services;

namespace RASAdminEngine.Processes.SettingsProc
{
    /// <summary>
    /// The class starts with the Auto Generated Param Class.
    /// </summary>

    public class SetScanningSettingsProcModel : BaseInputModel<ScanningSettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string WIANamePattern { get; set; } = null;

        [Parameter(Mandatory = false)]
        public bool? ReplicateWIAPattern { get; set; } = null;

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string TWAINNamePattern { get; set; } = null;

        [Parameter(Mandatory = false)]
        public bool? ReplicateTWAINPattern { get; set; } = null;

        /// <summary>
        /// Null leaves the list as it is; an empty array replaces it with an empty list, clearing
        /// it.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] TWAINApps { get; set; } = null;

        [Parameter(Mandatory = false)]
        public bool? ReplicateTWAINApps { get; set; } = null;

        /// <summary>
        /// Override method to update object properties with custom
        /// code. This method will be called by default object serializer.
        /// \return The method must return false if any of the object
        /// properties is failed to overwrite with input value or if any
        /// error occurred while updating the properties.
        /// </summary>
        public override bool UpdateObject(ScanningSettings model)
        {
            if (model == null) return false;

            // Empty patterns are ignored here, matching ValidateInputModel, which also skips them;
            // a pattern cannot be cleared through this command.
            if (!string.IsNullOrEmpty(TWAINNamePattern))
                model.TWAINNamePattern = TWAINNamePattern;
            // Replicate flags are applied independently of their patterns, so either can change
            // without the other.
            if (ReplicateTWAINPattern != null)
                model.ReplicateTWAINPattern = ReplicateTWAINPattern.GetValueOrDefault();
            if (!string.IsNullOrEmpty(WIANamePattern))
                model.WIANamePattern = WIANamePattern;
            if (ReplicateWIAPattern != null)
                model.ReplicateWIAPattern = ReplicateWIAPattern.GetValueOrDefault();
            // ToList copies the array into a new list, so the model does not share the input
            // array.
            if (TWAINApps != null)
                model.TWAINApps = TWAINApps.ToList();
            if (ReplicateTWAINApps != null)
                model.ReplicateTWAINApps = ReplicateTWAINApps.GetValueOrDefault();

            return true;
        }

        /// <summary>
        /// Override method to perform validation checks on Input data.
        /// \return Return false if any validation check is failed. 
        /// </summary>
        public override bool ValidateInputModel()
        {
            // An invalid pattern throws instead of returning false, so the caller gets the WIA or
            // TWAIN specific message. These checks run before the base validation.
            if (!string.IsNullOrEmpty(WIANamePattern))
            {
                if (!ScanningSettings.VerifyNamePattern(WIANamePattern, ScanType.WIA))
                {
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                        ResourceName.IDS_INVALID_WIA_SCANNER_NAME_PATTERN);
                }
            }

            if (!string.IsNullOrEmpty(TWAINNamePattern))
            {
                if (!ScanningSettings.VerifyNamePattern(TWAINNamePattern, ScanType.TWAIN))
                {
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                        ResourceName.IDS_INVALID_TWAIN_SCANNER_NAME_PATTERN);
                }
            }

            return base.ValidateInputModel();
        }
    }
    
    [SignalRCommand("Set", "ScanningSettings", typeof(SetScanningSettingsProc), typeof(SetScanningSettingsProcModel), Core.Interfaces.APIVersion.v5)]
    public class SetScanningSettingsProc : BaseProcess<SetScanningSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public SetScanningSettingsProc(Context context)
            : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Invokes the cmdlet to make function calls.
        /// </summary>
        protected override object BeginProcess()
        {
            // Site 0 means none was given; the session's current site is used instead.
            if (InputModel.SiteId == 0)
            {
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            }

            var newModel = new ScanningSettings();

            ListsProcessHelper.UpdateDefaultListObject(InputModel, newModel, InputModel.SiteId, 
                InputModel.APLock);
            return null;

        }
    }
}
