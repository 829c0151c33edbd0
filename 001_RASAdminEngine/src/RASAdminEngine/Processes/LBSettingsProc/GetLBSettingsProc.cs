/*
 * Reads the load-balancing settings of one site. SiteId is the object selector and defaults to 0.
 * BeginProcess replaces 0 with the session's current site, then asks the list helper to fill a new
 * LBSettings object, which it returns.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using Newtonsoft.Json;
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.LBSettingsProc
{
    public class GetLBSettingsProcModel : BaseInputModel
    {
        [RASOptions(ObjectSelector = true)]
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange]
        public uint SiteId { get; set; } = 0;
    }

    [SignalRCommand("Get", "LBSettings", typeof(GetLBSettingsProc), typeof(GetLBSettingsProcModel), APIVersion.v5)]
    public class GetLBSettingsProc : BaseProcess<GetLBSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public GetLBSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The resolved site id is written back into the input model.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            LBSettings LBSettings = new LBSettings();
            // The AP lock flag from the input is passed through. The filled object itself is the
            // command's result.
            this.ListsProcessHelper.GetDefaultListObject(LBSettings, InputModel.SiteId, InputModel.APLock, false);
            return LBSettings;
        }
    }
}
