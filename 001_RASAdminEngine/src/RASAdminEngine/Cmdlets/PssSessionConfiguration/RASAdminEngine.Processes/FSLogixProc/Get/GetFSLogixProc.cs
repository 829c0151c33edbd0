/*
 * Serves two read commands that are registered for API v5. GetFSLogixProc takes the FSLogix
 * settings object built by its base get process. It returns only the profile container, Office
 * container or general settings section, depending on which switch is set. GetFSLogixSettingsProc
 * creates an empty FSLogixFeaturesSettings object for the requested site and has a list helper
 * populate it.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class GetFSLogixProcModel : BaseGetFSLogixProcModel { }

    [SignalRCommand("Get", "FSLogix", typeof(GetFSLogixProc),
    typeof(GetFSLogixProcModel), APIVersion.v5)]
    public class GetFSLogixProc : BaseGetFSLogixProc<GetFSLogixProcModel>
    {
        public GetFSLogixProc(IContext context) : base(context)
        {
        }
        /// <summary>
        /// The switches are checked in a fixed order: ProfileContainer first, then OfficeContainer,
        /// then GeneralSettings. If several are set, the earliest one wins. If none is set, the
        /// whole settings object is returned.
        /// </summary>
        public override object BeginProcess(IInputModel model)
        {
            Core.OutputModels.UserProfile.FSLogixSettings
                fslogixSettings = (Core.OutputModels.UserProfile.FSLogixSettings)base.BeginProcess(model);

            // Retrieve the relevant settings from the Fslogix Settings
            if (InputModel.ProfileContainer.IsPresent)
                return fslogixSettings.ProfileContainer;
            else if (InputModel.OfficeContainer.IsPresent)
                return fslogixSettings.OfficeContainer;
            else if (InputModel.GeneralSettings.IsPresent)
                return fslogixSettings.GeneralSettings;
            else return fslogixSettings;
        }
    }

    //GetFSLogix with feature switch
    public class GetFSLogixSettingsProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0x0;
    }

    [SignalRCommand("Get", "FSLogixSettings",
     typeof(GetFSLogixSettingsProc), typeof(GetFSLogixSettingsProcModel), APIVersion.v5)]
    public class GetFSLogixSettingsProc :
    BaseProcess<GetFSLogixSettingsProcModel>
    {
        protected ListsProcessHelper ListsProcessHelper { get; private set; }

        public GetFSLogixSettingsProc(IContext context) : base(context)
        {
            // The helper is built from the session that exists at construction, so every call this
            // instance makes goes through that session.
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            Core.OutputModels.UserProfile.FSLogixFeaturesSettings fslogixSettings = new Core.OutputModels.UserProfile.FSLogixFeaturesSettings();

            // The helper receives the new object, and that same instance is returned. Whatever the
            // helper loads for the site must therefore be written into it.
            ListsProcessHelper.GetDefaultListObject(fslogixSettings, InputModel.SiteId, InputModel.APLock, false);
            return fslogixSettings;
        }
    }
}
