/*
 * Updates the client settings of a site. SetClientSettingsProc fills in the site id, creates an
 * empty RASClientSettings and hands it to the generic helper together with the input model.
 * SetClientSettingsProcModel.UpdateObject copies each supplied input onto a settings object and
 * leaves any field whose input is null untouched. The nullable properties let the model tell "not
 * supplied" apart from false or zero.
 */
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

    public class SetClientSettingsProcModel : BaseInputModel<RASClientSettings>
    {
        /// <summary>
        /// Zero means no site was given; BeginProcess replaces it with the session's current site
        /// before the update.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;

        /// <summary>
        /// Hidden from help and REST; null leaves the stored value, while an empty string is
        /// assigned as is.
        /// </summary>
        [Parameter(Mandatory = false, DontShow = true)]
        [ValidateLength(0, 255)]
        [RASOptions(HiddenInREST = true)]
        public string ExcludeDirectRDP { get; set; } = null;

        [Parameter(Mandatory = false, DontShow = true)]
        [ValidateLength(0, 255)]
        [RASOptions(HiddenInREST = true)]
        public string ExcludeDirectRDPForVDI { get; set; } = null;

        [Parameter(Mandatory = false, DontShow = true)]
        [ValidateLength(0, 255)]
        [RASOptions(HiddenInREST = true)]
        public string ExcludeTunnelSessions { get; set; } = null;

        [Parameter(Mandatory = false)]
        public bool? SendHDIcons { get; set; } = null;

        [Parameter(Mandatory = false)]
        public bool? ReplicateSendHDIcons { get; set; } = null;

        [Parameter(Mandatory = false)]
        public OverlayIconType? OverlayIcon { get; set; } = null;

        [Parameter(Mandatory = false)]
        public bool? ShowPasswordExpiry { get; set; } = null;

        [Parameter(Mandatory = false)]
        public bool? ForceSessionsReset { get; set; } = null;

        /// <summary>
        /// Accepted range is 1 to 4320 minutes; null keeps the stored value.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 4320)]
        public uint? TokenValidationExpireMin { get; set; } = null;

        /// <summary>
        /// Override method to update object properties with custom
        /// code. This method will be called by default object serializer.
        /// \return The method must return false if any of the object
        /// properties is failed to overwrite with input value or if any
        /// error occurred while updating the properties.
        /// </summary>
        public override bool UpdateObject(RASClientSettings model)
        {
            // A null target is reported through the return value, not by throwing.
            if (model == null) return false;
            
            if (ExcludeDirectRDP != null)
                model.ExcludeDirectRDP = ExcludeDirectRDP;
            if (ExcludeDirectRDPForVDI != null)
                model.ExcludeDirectRDPForVDI = ExcludeDirectRDPForVDI;
            if (ExcludeTunnelSessions != null)
                model.ExcludeTunnelSessions = ExcludeTunnelSessions;
            if (SendHDIcons != null)
                model.SendHDIcons = SendHDIcons.GetValueOrDefault();
            if (ReplicateSendHDIcons != null)
                model.ReplicateSendHDIcons = ReplicateSendHDIcons.GetValueOrDefault();
            // GetValueOrDefault with the current value as fallback does the same as the null
            // checks around it: with no input, OverlayIcon is written back unchanged.
            model.OverlayIcon =  OverlayIcon.GetValueOrDefault(model.OverlayIcon);
            if (ShowPasswordExpiry != null)
                model.ShowPasswordExpiry = ShowPasswordExpiry.GetValueOrDefault();
            if (ForceSessionsReset != null)
                model.ForceSessionsReset = ForceSessionsReset.GetValueOrDefault();
            if (TokenValidationExpireMin != null)
                model.TokenValidationExpireMin = TokenValidationExpireMin.GetValueOrDefault();
            

            // Returns true once the supplied values have been copied; no input value can make this
            // method return false.
            return true;
        }
    }
    
    [SignalRCommand("Set", "ClientSettings", typeof(SetClientSettingsProc), typeof(SetClientSettingsProcModel), Core.Interfaces.APIVersion.v5)]
    public class SetClientSettingsProc : BaseProcess<SetClientSettingsProcModel>
    {
        private readonly GenericProcessHelper GenericProcessHelper;

        public SetClientSettingsProc(Context context)
            : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Invokes the cmdlet to make function calls.
        /// </summary>
        protected override object BeginProcess()
        {
            // The site has to be resolved first because this same id is passed to the helper as
            // the object's site.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            var newModel = new RASClientSettings();

            // The fresh object is passed to the helper together with the input model, its type and
            // the resolved site id.
            GenericProcessHelper.UpdateGenObjSettings(InputModel, newModel, typeof(RASClientSettings), InputModel.SiteId);
            CurrentSession.Log("RAS Client Settings updated.", Core.LogLevel.Verbose);
            return null;
        }
    }
}
