/*
 * Returns scanning settings: a new ScanningSettings is filled in place by
 * ListsProcessHelper.GetDefaultListObject for the model's SiteId and APLock, and that object is
 * the result.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;


namespace RASAdminEngine.Processes.SettingsProc
{
    public class GetScanningSettingsProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    [SignalRCommand("Get", "ScanningSettings", typeof(GetScanningSettingsProc), typeof(GetScanningSettingsProcModel), APIVersion.v5)]
    public class GetScanningSettingsProc : BaseProcess<GetScanningSettingsProcModel>
    {
        readonly ListsProcessHelper ListsProcessHelper;

        public GetScanningSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            ScanningSettings settingsObj = new ScanningSettings();

            // SiteId goes through as given; a 0 is not replaced with the current site here.
            ListsProcessHelper.GetDefaultListObject(settingsObj, InputModel.SiteId, InputModel.APLock, false);

            return settingsObj;
        }
    }
}
