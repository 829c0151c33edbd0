/*
 * Returns the client settings of one site: a SiteId of 0, the default, is replaced with the
 * session's current site, then GenericProcessHelper.GetGenObjSettings fetches the
 * RASClientSettings object for it under the model's APLock.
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
    public class GetClientSettingsProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    [SignalRCommand("Get", "ClientSettings", typeof(GetClientSettingsProc), typeof(GetClientSettingsProcModel), APIVersion.v5)]
    public class GetClientSettingsProc : BaseProcess<GetClientSettingsProcModel>
    {
        readonly GenericProcessHelper GenericProcessHelper;

        public GetClientSettingsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            // The explicit cast throws InvalidCastException if the helper returns another type; a
            // null result passes through as null.
            return (RASClientSettings)GenericProcessHelper.GetGenObjSettings(typeof(RASClientSettings), InputModel.SiteId, InputModel.APLock, false);
        }
    }
}
