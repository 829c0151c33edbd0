/*
 * Removes one address from the gateway IP exclusion list of a site's second-level authentication
 * settings. BeginProcess resolves the site, loads that site's TwoFactorAuthSetting, hands it to
 * the model's UpdateObject and saves it with SetGenObjSettings. The model checks that gateway
 * exclusion is switched on and then calls RemoveGWIP with the given IP. A missing settings object
 * stops the command before any change. If the update or save fails, UnlockTable is called on the
 * loaded object and the error is rethrown.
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

    public class Remove2FAExcludeGWIPProcModel : BaseInputModel<TwoFactorAuthSetting>
    {
        [ValidateLength(0, 255), ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true, Position = 0)]
        public string IP { get; set; }

        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; } = 0;

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool UpdateObject(TwoFactorAuthSetting model)
        {
            // With gateway exclusion off, the removal is refused. BeginProcess wraps this error as
            // InvalidOperation and keeps it as the inner exception.
            if (!model.ExcludeClientGWIPs)
                throw new RASOperationException("RAS Second Level Authentication Gateway IP exclusion is disabled.", RASErrorCategory.InvalidOperation);

            model.RemoveGWIP(IP);

            return true;
        }

        /// <summary>
        /// Validate input process parameters
        /// </summary>
        public override bool Validate()
        {
            if (string.IsNullOrEmpty(IP))
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            return true;
        }
    }

    public class Remove2FAExcludeGWIPProc : BaseProcess<Remove2FAExcludeGWIPProcModel>
    {
        private GenericProcessHelper GenericProcessHelper;

        public Remove2FAExcludeGWIPProc(Context context)
            : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override Object BeginProcess()
        {
            if (InputModel.SiteId == 0) InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            // The extra true argument appears only in the update procs, which pair it with
            // UnlockTable on failure.
            TwoFactorAuthSetting authSettings = (TwoFactorAuthSetting)GenericProcessHelper.GetGenObjSettings(typeof(TwoFactorAuthSetting), InputModel.SiteId, true);
            if (authSettings == null)
            {
                throw new RASOperationException("RAS Second Level Authentication settings not found", RASErrorCategory.ObjectNotFound);
            }

            try
            {
                InputModel.UpdateObject(authSettings);
                GenericProcessHelper.SetGenObjSettings(authSettings, InputModel.SiteId);
                CurrentSession.Log("[Connection Setting] Second Level Authentication GW IP exclusion list updated.", LogLevel.Verbose);
            }
            catch (Exception ex)
            {
                GenericProcessHelper.UnlockTable(authSettings);
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, ex);
            }

            // Returns no object. The result is the saved settings and the verbose log entry.
            return null;
        }
    }
}
