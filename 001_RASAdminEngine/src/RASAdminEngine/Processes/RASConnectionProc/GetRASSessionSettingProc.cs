/*
 * Fetches the session settings of one site and returns them as the command result. BeginProcess
 * resolves a SiteId of 0 to the current site, then asks GenericProcessHelper for that site's
 * RASSessionSetting, and nothing is changed or saved. The model has no required parameters, so
 * Validate accepts every input. The class carries a SignalRCommand attribute naming Get and
 * RASSessionSetting.
 */
namespace RASAdminEngine.Processes.RASConnectionProc
{
    using Core;
    using Core.Attributes;
    using Core.OutputModels;
    using Core.Process;
    using Parameter = System.Management.Automation.ParameterAttribute;

    public class GetRASSessionSettingProcModel : BaseInputModel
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

    [SignalRCommand("Get", "RASSessionSetting", typeof(GetRASSessionSettingProc), typeof(GetRASSessionSettingProcModel))]
    public class GetRASSessionSettingProc : BaseProcess<GetRASSessionSettingProcModel>
    {
        private GenericProcessHelper GenericProcessHelper;

        public GetRASSessionSettingProc(Context context)
            : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Writing the resolved site back into InputModel means later readers of the model see
            // the real site, not 0.
            if (InputModel.SiteId == 0) InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            RASSessionSetting RASSessionSetting = (RASSessionSetting)GenericProcessHelper.GetGenObjSettings(typeof(RASSessionSetting), InputModel.SiteId);

            return RASSessionSetting;
        }
    }    
}
