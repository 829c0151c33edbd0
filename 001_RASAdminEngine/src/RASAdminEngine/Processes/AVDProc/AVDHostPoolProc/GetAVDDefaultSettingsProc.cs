/*
 * Returns the default settings for the AVD object type given by DefObjType. It builds an empty
 * AVDDefaultSettings for that type, lets ListsProcessHelper fill it for the chosen site, and
 * returns the filled object.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.AVD;

namespace RASAdminEngine.Processes.AVDProc.AVDHostPoolProc
{
    public class GetAVDDefaultSettingsProcModel : BaseInputModel
    {
        [RASOptions(ObjectSelector = true)]
        [ValidateRange]
        [Parameter(Mandatory = false, Position = 0)]
        public uint SiteId { get; set; }

        [RASOptions(ObjectSelector = true)]
        [Parameter(Mandatory = true)]
        public AVDDefObjType DefObjType { get; set; }
    }

    [SignalRCommand("Get", "AVDDefaultSettings", typeof(GetAVDDefaultSettingsProc), typeof(GetAVDDefaultSettingsProcModel), APIVersion.v5)]
    public class GetAVDDefaultSettingsProc : BaseProcess<GetAVDDefaultSettingsProcModel>
    {
        /// <summary>
        /// Created once in the constructor from the current session, so every call from this
        /// process uses that session.
        /// </summary>
        private readonly ListsProcessHelper ListsProcessHelper;

        public GetAVDDefaultSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override Object BeginProcess()
        {
            AVDDefaultSettings defSettings = new AVDDefaultSettings(InputModel.DefObjType);
            // Fills defSettings in place. SiteId is 0 when not passed, APLock comes from the base
            // input model, and the last argument is always false.
            ListsProcessHelper.GetDefaultListObject(defSettings, InputModel.SiteId, InputModel.APLock, false);
            return defSettings;
        }
    }
}
