/*
 * Lists the auto-install font names from one site's Universal Printing settings. A SiteId of 0 is
 * replaced by the session's current site before loading. Missing settings raise an ObjectNotFound
 * error instead of returning null.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.RASSettingsProc
{
    public class GetRASPrintingFontProcModel : BaseInputModel<RASPrintingSettings>
    {
        [Parameter(
            Mandatory = false)]
        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; } = 0;

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        /// <summary>
        /// Returns true without changing the model, since this process only reads.
        /// </summary>
        public override bool UpdateObject(RASPrintingSettings model)
        {
            return true;
        }

        public override bool Validate()
        {
            return true;
        }
    }

    public class
        GetRASPrintingFontProc : BaseProcess<GetRASPrintingFontProcModel>
    {
        private GenericProcessHelper GenericProcessHelper;

        public GetRASPrintingFontProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            // No third argument is passed here, unlike the add-font process, and no table is
            // unlocked afterwards.
            RASPrintingSettings model = (RASPrintingSettings)GenericProcessHelper.GetGenObjSettings(typeof(RASPrintingSettings), InputModel.SiteId);
            if (model == null)
                throw new RASOperationException("RAS Universal Printing settings not found", RASErrorCategory.ObjectNotFound);

            // Only the font name list is returned, not the whole settings object.
            return model.AutoInstallFonts;
        }
    }
}
