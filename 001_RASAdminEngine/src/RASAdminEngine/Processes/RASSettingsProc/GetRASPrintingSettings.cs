/*
 * Returns the Universal Printing settings of one site. A SiteId of 0, meaning the parameter was
 * omitted, is replaced by the session's current site. The generic helper then loads
 * RASPrintingSettings for it.
 */
using System.DirectoryServices;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.RASSettingsProc
{
    public class GetRASPrintingSettingsProcModel : BaseInputModel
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
    /// The attribute pairs the verb Get and the noun RASPrintingSettings with this process and its
    /// input model type.
    /// </summary>
    [SignalRCommand("Get", "RASPrintingSettings", typeof(GetRASPrintingSettingsProc), typeof(GetRASPrintingSettingsProcModel))]
    public class GetRASPrintingSettingsProc : BaseProcess<GetRASPrintingSettingsProcModel>
    {
        private GenericProcessHelper GenericProcessHelper;

        public GetRASPrintingSettingsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            // The as cast gives null instead of throwing when the helper returns a different type.
            return GenericProcessHelper.GetGenObjSettings(typeof(RASPrintingSettings), InputModel.SiteId) as RASPrintingSettings;
        }
    }
}
