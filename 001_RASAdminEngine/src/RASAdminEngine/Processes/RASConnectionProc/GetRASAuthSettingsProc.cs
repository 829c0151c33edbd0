/*
 * Returns the authentication settings of one site. The model's SiteId defaults to 0, which
 * BeginProcess replaces with the session's current site. GenericProcessHelper then loads the
 * RASAuthSettings for that site, and the cast object is returned as the command result. Validate
 * always passes, and the class carries a SignalRCommand attribute naming Get and RASAuthSettings.
 */
namespace RASAdminEngine.Processes.RASConnectionProc
{
    using Core;
    using Core.Attributes;
    using Core.OutputModels;
    using Core.Process;
    using Parameter = System.Management.Automation.ParameterAttribute;

    public class GetRASAuthSettingsProcModel : BaseInputModel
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

    [SignalRCommand("Get", "RASAuthSettings", typeof(GetRASAuthSettingsProc), typeof(GetRASAuthSettingsProcModel))]
    public class GetRASAuthSettingsProc : BaseProcess<GetRASAuthSettingsProcModel>
    {
        private GenericProcessHelper GenericProcessHelper;

        public GetRASAuthSettingsProc(Context context)
            : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0) InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            // The cast expects the helper to return a RASAuthSettings for this type. A null result
            // passes through the cast and is returned as null.
            RASAuthSettings RASAuthSettings = (RASAuthSettings) GenericProcessHelper.GetGenObjSettings(typeof(RASAuthSettings), InputModel.SiteId);

            return RASAuthSettings;
        }
    }
}
