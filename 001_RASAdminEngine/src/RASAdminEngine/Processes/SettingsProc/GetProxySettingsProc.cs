/*
 * Returns a site's proxy settings. A SiteId of 0 is first replaced with the session's current
 * site, then GenericProcessHelper.GetGenObjSettings reads the RASProxySettings object using the
 * model's APLock.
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
    public class GetProxySettingsProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    [SignalRCommand("Get", "ProxySettings", typeof(GetProxySettingsProc), typeof(GetProxySettingsProcModel), APIVersion.v5)]
    public class GetProxySettingsProc : BaseProcess<GetProxySettingsProcModel>
    {
        readonly GenericProcessHelper GenericProcessHelper;

        public GetProxySettingsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            // The cast throws InvalidCastException for a different runtime type; null is returned
            // unchanged.
            return (RASProxySettings)GenericProcessHelper.GetGenObjSettings(typeof(RASProxySettings), InputModel.SiteId, InputModel.APLock, false);
        }
    }
}
