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

    public class SetHelpdeskEmailSettingsProcModel : BaseInputModel<RASHelpdeskEmailSettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = false)]
        public bool? HelpdeskEnabled { get; set; } = null;

        [Parameter(Mandatory = false)]
        [ValidateEmail(1)]
        public string HelpdeskEmail { get; set; } = null;

        /// <summary>
        /// Override method to update object properties with custom
        /// code. This method will be called by default object serializer.
        /// \return The method must return false if any of the object
        /// properties is failed to overwrite with input value or if any
        /// error occurred while updating the properties.
        /// </summary>
        public override bool UpdateObject(RASHelpdeskEmailSettings model)
        {
            // False only for a null object; otherwise always true, since none of the copies below
            // can fail.
            if (model == null) return false;

            // Applies false as well as true whenever supplied; only an omitted value leaves the
            // setting alone.
            if (HelpdeskEnabled != null)
                model.HelpDeskEnabled = HelpdeskEnabled.GetValueOrDefault();

            // Empty strings are skipped like null, so the address can be replaced here but not
            // cleared.
            if (!string.IsNullOrEmpty(HelpdeskEmail))
                model.HelpDeskEmail = HelpdeskEmail;

            return true;
        }
    }

    /// <summary>
    /// Registered as Set/HelpdeskEmailSettings for API v5; it returns no data and logs at verbose
    /// level.
    /// </summary>
    [SignalRCommand("Set", "HelpdeskEmailSettings", typeof(SetHelpdeskEmailSettingsProc), typeof(SetHelpdeskEmailSettingsProcModel), Core.Interfaces.APIVersion.v5)]
    public class SetHelpdeskEmailSettingsProc : BaseProcess<SetHelpdeskEmailSettingsProcModel>
    {
        private readonly GenericProcessHelper GenericProcessHelper;

        public SetHelpdeskEmailSettingsProc(Context context)
            : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Invokes the cmdlet to make function calls.
        /// </summary>
        protected override object BeginProcess()
        {
            var newModel = new RASHelpdeskEmailSettings();

            GenericProcessHelper.UpdateGenObjSettings(InputModel, newModel, typeof(RASHelpdeskEmailSettings));
            CurrentSession.Log("RAS help desk email settings updated.", Core.LogLevel.Verbose);
            return null;
        }
    }
}
