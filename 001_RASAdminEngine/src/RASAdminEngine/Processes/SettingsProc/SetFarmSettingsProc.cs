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

    public class SetFarmSettingsProcModel : BaseInputModel<RASFarmSettings>
    {
        /// <summary>
        /// No initializer, so this starts at 0 like any uint, which BeginProcess treats as "use the
        /// current site".
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }
        
        [Parameter(Mandatory = false)]
        [ValidateLength(0,255)]
        public string NewName { get; set; } = null;

        /// <summary>
        /// Override method to update object properties with custom
        /// code. This method will be called by default object serializer.
        /// \return The method must return false if any of the object
        /// properties is failed to overwrite with input value or if any
        /// error occurred while updating the properties.
        /// </summary>
        public override bool UpdateObject(RASFarmSettings model)
        {
            if (model == null) return false;
            // Null and empty names are both ignored, so the farm name can be replaced but never
            // cleared through this command.
            if (!string.IsNullOrEmpty(NewName))
                model.m_Name = NewName;

            return true;
        }
    }

    [SignalRCommand("Set", "FarmSettings", typeof(SetFarmSettingsProc), typeof(SetFarmSettingsProcModel), Core.Interfaces.APIVersion.v5)]
    public class SetFarmSettingsProc : BaseProcess<SetFarmSettingsProcModel>
    {
        private readonly GenericProcessHelper GenericProcessHelper;

        public SetFarmSettingsProc(Context context)
            : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Invokes the cmdlet to make function calls.
        /// </summary>
        protected override object BeginProcess()
        {
            // The resolved site, not 0, is what reaches UpdateGenObjSettings.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            var newModel = new RASFarmSettings();

            GenericProcessHelper.UpdateGenObjSettings(InputModel, newModel, typeof(RASFarmSettings), InputModel.SiteId);
            CurrentSession.Log("RAS Farm Settings updated.", Core.LogLevel.Verbose);
            return null;
        }
    }
}
