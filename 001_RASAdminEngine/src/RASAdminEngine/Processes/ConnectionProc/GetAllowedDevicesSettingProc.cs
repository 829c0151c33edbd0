/*
 * Get-AllowedDevicesSetting returns a site's allowed-devices settings. It resolves the site,
 * defaulting to the session's current site, and has ListsProcessHelper.GetDefaultListObject fill a
 * new RASAllowedDevicesSetting, honouring the model's APLock, before returning that object.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using System.Management.Automation;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.ConnectionProc
{
    public class GetAllowedDevicesSettingProcModel : BaseInputModel<RASAllowedDevicesSetting>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    /// <summary>
    /// Gets AllowedDevicesSetting process
    /// </summary>
    [SignalRCommand("Get", "AllowedDevicesSetting", typeof(GetAllowedDevicesSettingProc), typeof(GetAllowedDevicesSettingProcModel), APIVersion.v5)]
    public class GetAllowedDevicesSettingProc : BaseProcess<GetAllowedDevicesSettingProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public GetAllowedDevicesSettingProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // A SiteId of 0 means no site was given, so the current site is used.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            var AllowedDevicesSetting = new RASAllowedDevicesSetting();
            // The object is filled in place by the helper, so the same instance is returned.
            ListsProcessHelper.GetDefaultListObject(AllowedDevicesSetting, InputModel.SiteId, InputModel.APLock, false);

            return AllowedDevicesSetting;
        }
    }
}
