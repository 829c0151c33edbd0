/*
 * Reads the second-level authentication settings for one site. BeginProcess falls back to the
 * session's current site when SiteId was left at 0, fetches that site's TwoFactorAuthSetting
 * through GenericProcessHelper and returns it as the result, and Validate accepts any input.
 */
namespace RASAdminEngine.Processes.RASConnectionProc
{
    using Core;
    using Core.Attributes;
    using Core.Exceptions;
    using Core.OutputModels;
    using Core.Process;
    using Parameter = System.Management.Automation.ParameterAttribute;

    public class Get2FASettingProcModel : BaseInputModel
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

    public class Get2FASettingProc : BaseProcess<Get2FASettingProcModel>
    {
        private GenericProcessHelper GenericProcessHelper;

        public Get2FASettingProc(Context context)
            : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // 0 is the default and means no site was given. The ValidateRange on the property
            // keeps explicit values at 1 or above.
            if (InputModel.SiteId == 0) InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            TwoFactorAuthSetting twoFactorAuth = (TwoFactorAuthSetting)GenericProcessHelper.GetGenObjSettings(typeof(TwoFactorAuthSetting), InputModel.SiteId);

            return twoFactorAuth;
        }
    }
}
