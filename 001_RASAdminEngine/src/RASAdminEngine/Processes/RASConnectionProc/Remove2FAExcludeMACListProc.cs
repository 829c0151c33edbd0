/*
 * Removes one MAC address from the client MAC exclusion list of a site's second-level
 * authentication settings. The model holds the MAC text and an optional SiteId. BeginProcess turns
 * a SiteId of 0 into the current site and loads the TwoFactorAuthSetting. It then lets
 * UpdateObject check that MAC exclusion is enabled and call RemoveMACFromFilter, and afterwards
 * saves with SetGenObjSettings and logs. These steps must stay in this order, because the save
 * only includes the removal if UpdateObject ran first.
 */
using System;

namespace RASAdminEngine.Processes.RASConnectionProc
{
    using Core;
    using Core.Attributes;
    using Core.Exceptions;
    using Core.OutputModels;
    using Core.Process;
    using Parameter = System.Management.Automation.ParameterAttribute;

    public class Remove2FAExcludeMACListProcModel : BaseInputModel<TwoFactorAuthSetting>
    {
        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; } = 0;

        /// <summary>
        /// Seventeen characters fit a separated address such as 00-1A-2B-3C-4D-5E. Validate repeats
        /// the non-empty check inside the model itself.
        /// </summary>
        [ValidateLength(0, 17)]
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true, Position = 0)]
        public string MACAddress { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool UpdateObject(TwoFactorAuthSetting model)
        {
            if (!model.ExcludeClientMAC)
                throw new RASOperationException("RAS Second Level Authentication MAC address exclusion is disabled.", RASErrorCategory.InvalidOperation);

            model.RemoveMACFromFilter(MACAddress);

            return true;
        }

        /// <summary>
        /// Validate input process parameters
        /// </summary>
        public override bool Validate()
        {
            if (string.IsNullOrEmpty(MACAddress))
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            return true;
        }
    }

    public class Remove2FAExcludeMACListProc : BaseProcess<Remove2FAExcludeMACListProcModel>
    {
        private GenericProcessHelper GenericProcessHelper;

        public Remove2FAExcludeMACListProc(Context context)
            : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0) InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            TwoFactorAuthSetting authSettings = (TwoFactorAuthSetting)GenericProcessHelper.GetGenObjSettings(typeof(TwoFactorAuthSetting), InputModel.SiteId, true);
            // A null result means no settings exist for the site, so the command stops before
            // UpdateObject or the save runs.
            if (authSettings == null)
            {
                throw new RASOperationException("RAS Second Level Authentication settings not found", RASErrorCategory.ObjectNotFound);
            }

            try
            {
                InputModel.UpdateObject(authSettings);
                GenericProcessHelper.SetGenObjSettings(authSettings, InputModel.SiteId);
                CurrentSession.Log("[Connection Setting] Second Level Authentication MAC address exclusion list updated.", LogLevel.Verbose);
            }
            catch (Exception ex)
            {
                // UnlockTable is called only when the update or save throws, and the original
                // error becomes the inner exception of the one rethrown.
                GenericProcessHelper.UnlockTable(authSettings);
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, ex);
            }

            return null;
        }
    }
}
