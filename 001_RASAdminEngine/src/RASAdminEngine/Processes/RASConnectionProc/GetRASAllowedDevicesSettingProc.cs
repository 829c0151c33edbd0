/*
 * Reads the allowed-devices setting of one site and returns it unchanged. The model holds only an
 * optional SiteId. BeginProcess swaps 0 for the current site, asks GenericProcessHelper for the
 * RASAllowedDevicesSetting of that site and returns the cast result. The class carries a
 * SignalRCommand attribute naming Get and RASAllowedDevicesSetting.
 */
namespace RASAdminEngine.Processes.RASConnectionProc
{
    using Core;
    using Core.Attributes;
    using Core.OutputModels;
    using Core.Process;
    using Parameter = System.Management.Automation.ParameterAttribute;

    public class GetRASAllowedDevicesSettingProcModel : BaseInputModel
    {
        [ValidateRange(1, uint.MaxValue)]
        [Parameter(Mandatory = false)]
        public uint SiteId { get; set; } = 0;

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        /// <summary>
        /// Validate input process parameters
        /// </summary>
        public override bool Validate()
        {
            return true;
        }
    }

    [SignalRCommand("Get", "RASAllowedDevicesSetting", typeof(GetRASAllowedDevicesSettingProc), typeof(GetRASAllowedDevicesSettingProcModel))]
    public class GetRASAllowedDevicesSettingProc : BaseProcess<GetRASAllowedDevicesSettingProcModel>
    {
        private GenericProcessHelper GenericProcessHelper;

        public GetRASAllowedDevicesSettingProc(Context context)
            : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0) InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            // The third argument that the update procs pass is left out here. Nothing is written
            // back, so there is no matching UnlockTable call.
            RASAllowedDevicesSetting RASAllowedDevicesSetting = (RASAllowedDevicesSetting) GenericProcessHelper.GetGenObjSettings(typeof(RASAllowedDevicesSetting), InputModel.SiteId);

            return RASAllowedDevicesSetting;
        }
    }
}
