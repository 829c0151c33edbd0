/*
 * Returns the helpdesk email settings of a site, read through
 * GenericProcessHelper.GetGenObjSettings as a RASHelpdeskEmailSettings object; a SiteId left at 0
 * is first resolved to the session's current site.
 */
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;


namespace RASAdminEngine.Processes.SettingsProc
{
    public class GetHelpdeskEmailSettingsProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    [SignalRCommand("Get", "HelpdeskEmailSettings", typeof(GetHelpdeskEmailSettingsProc), typeof(GetHelpdeskEmailSettingsProcModel), APIVersion.v5)]
    public class GetHelpdeskEmailSettingsProc : BaseProcess<GetHelpdeskEmailSettingsProcModel>
    {
        readonly GenericProcessHelper GenericProcessHelper;

        public GetHelpdeskEmailSettingsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            // APLock travels from the input model unchanged; a result of another type makes the
            // cast throw, and null passes through.
            return (RASHelpdeskEmailSettings)GenericProcessHelper.GetGenObjSettings(typeof(RASHelpdeskEmailSettings), InputModel.SiteId, InputModel.APLock, false);
        }
    }
}
