/*
 * Returns the system-wide settings as a RASSystemSettings object read through
 * GenericProcessHelper.GetGenObjSettings with the model's APLock.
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
    public class GetSystemSettingsProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    [SignalRCommand("Get", "SystemSettings", typeof(GetSystemSettingsProc), typeof(GetSystemSettingsProcModel), APIVersion.v5)]
    public class GetSystemSettingsProc : BaseProcess<GetSystemSettingsProcModel>
    {
        readonly GenericProcessHelper GenericProcessHelper;

        public GetSystemSettingsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The site is fixed at 0; the model's SiteId parameter is accepted but not used.
            return (RASSystemSettings)GenericProcessHelper.GetGenObjSettings(typeof(RASSystemSettings), 0, InputModel.APLock, false);
        }
    }
}
