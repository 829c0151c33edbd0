/*
 * Returns the farm settings for a site, turning an unset SiteId of 0 into the session's current
 * site and then reading the RASFarmSettings object through GenericProcessHelper.GetGenObjSettings
 * with the model's APLock.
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
    public class GetFarmSettingsProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    [SignalRCommand("Get", "FarmSettings", typeof(GetFarmSettingsProc), typeof(GetFarmSettingsProcModel), APIVersion.v5)]
    public class GetFarmSettingsProc : BaseProcess<GetFarmSettingsProcModel>
    {
        readonly GenericProcessHelper GenericProcessHelper;

        public GetFarmSettingsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            // Cast to the concrete type; a wrong runtime type throws InvalidCastException, while
            // null is returned as is.
            return (RASFarmSettings)GenericProcessHelper.GetGenObjSettings(typeof(RASFarmSettings), InputModel.SiteId, InputModel.APLock, false);
        }
    }
}
