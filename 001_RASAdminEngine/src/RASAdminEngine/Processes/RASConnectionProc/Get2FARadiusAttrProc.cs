/*
 * Returns the RADIUS attribute list configured in a site's two-factor authentication settings.
 * BeginProcess turns a zero site ID into the session's current site, loads TwoFactorAuthSetting
 * through GenericProcessHelper and reads RadiusSettings.AttributeInfoList from it. It raises
 * ObjectNotFound when the settings are missing.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using Parameter = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.RASConnectionProc
{
    public class Get2FARadiusAttrProcModel : BaseInputModel<TwoFactorAuthSetting>
    {
        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; } = 0;

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        /// <summary>
        /// Returns true and leaves the model unchanged; BeginProcess only reads settings.
        /// </summary>
        public override bool UpdateObject(TwoFactorAuthSetting model)
        {
            return true;
        }

        public override bool Validate()
        {
            return true;
        }
    }

    public class Get2FARadiusAttrProc : BaseProcess<Get2FARadiusAttrProcModel>
    {
        GenericProcessHelper GenericProcessHelper;

        public Get2FARadiusAttrProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // An unset SiteId of 0 means the session's current site.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            TwoFactorAuthSetting setting =
                (TwoFactorAuthSetting)GenericProcessHelper.GetGenObjSettings(typeof(TwoFactorAuthSetting), InputModel.SiteId, false);
            if (setting == null)
                throw new RASOperationException("RAS Second Level Authentication settings not found",
                    RASErrorCategory.ObjectNotFound);

            // The attribute list sits one level down, inside the RadiusSettings object, not on the
            // setting itself.
            return setting.RadiusSettings.AttributeInfoList;
        }
    }
}
