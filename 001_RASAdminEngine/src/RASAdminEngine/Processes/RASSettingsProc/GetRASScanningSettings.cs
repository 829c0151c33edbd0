/*
 * Returns the scanning settings of one site. A SiteId of 0, meaning the parameter was omitted, is
 * replaced by the session's current site. The generic helper then loads RASScanningSettings for
 * it.
 */
using System.DirectoryServices;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.RASSettingsProc
{
    public class GetRASScanningSettingsProcModel : BaseInputModel
    {
        [Parameter(
            Mandatory = false)]
        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; } = 0;

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool Validate()
        {
            return true;
        }
    }

    /// <summary>
    /// The attribute pairs the verb Get and the noun RASScanningSettings with this process and its
    /// input model type.
    /// </summary>
    [SignalRCommand("Get", "RASScanningSettings", typeof(GetRASScanningSettingsProc), typeof(GetRASScanningSettingsProcModel))]
    public class GetRASScanningSettingsProc : BaseProcess<GetRASScanningSettingsProcModel>
    {
        private GenericProcessHelper GenericProcessHelper;

        public GetRASScanningSettingsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            // The as cast gives null instead of throwing when the helper returns a different type.
            return GenericProcessHelper.GetGenObjSettings(typeof(RASScanningSettings), InputModel.SiteId) as RASScanningSettings;
        }
    }
}
