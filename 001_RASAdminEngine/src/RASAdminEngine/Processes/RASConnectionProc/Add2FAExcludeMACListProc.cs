/*
 * Adds one MAC address to a site's second level authentication MAC exclusion list. The input model
 * carries the address and an optional site id. The process resolves the site, fetches the
 * TwoFactorAuthSetting, lets the model add the address and then saves the setting. The add is
 * refused when MAC exclusion is switched off. A failure during the update or the save unlocks the
 * setting's table before the error is rethrown.
 */
using System;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using Parameter = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.RASConnectionProc
{
    public class Add2FAExcludeMACListProcModel : BaseInputModel<TwoFactorAuthSetting>
    {
        /// <summary>
        /// Seventeen characters is the length of six two-digit hex groups joined by five
        /// separators, such as 00-1A-2B-3C-4D-5E.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0)]
        [ValidateLength(0, 17)]
        [ValidateNotNullOrEmpty]
        public string MACAddress { get; set; }

        /// <summary>
        /// Zero is the default and means no site was given; BeginProcess swaps it for the session's
        /// current site.
        /// </summary>
        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; } = 0;

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool UpdateObject(TwoFactorAuthSetting model)
        {
            // The switch is checked before AddMACToFilter, so nothing is added while MAC exclusion
            // is off. The exception is raised inside BeginProcess's try, so it arrives wrapped as
            // the generic error.
            if (!model.ExcludeClientMAC)
                throw new RASOperationException("RAS Second Level Authentication MAC address exclusion is disabled.",
                    RASErrorCategory.InvalidOperation);

            model.AddMACToFilter(MACAddress);
            return true;
        }

        public override bool Validate()
        {
            if (string.IsNullOrEmpty(MACAddress))
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            return true;
        }
    }

    public class Add2FAExcludeMACListProc : BaseProcess<Add2FAExcludeMACListProcModel>
    {
        GenericProcessHelper GenericProcessHelper;

        public Add2FAExcludeMACListProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            TwoFactorAuthSetting setting =
               (TwoFactorAuthSetting)GenericProcessHelper.GetGenObjSettings(typeof(TwoFactorAuthSetting), InputModel.SiteId,
               true);
            if (setting == null)
                throw new RASOperationException("RAS Second Level Authentication settings not found",
                    RASErrorCategory.ObjectNotFound);

            // The update and the save share one try, so either failure calls UnlockTable on the
            // fetched setting before rethrowing with the original as the inner exception.
            try
            {
                InputModel.UpdateObject(setting);
                GenericProcessHelper.SetGenObjSettings(setting, 0);
                CurrentSession.Log("[Connection Setting] Second Level Authentication MAC address exclusion list updated.", LogLevel.Verbose);
            }
            catch (Exception e)
            {
                GenericProcessHelper.UnlockTable(setting);
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, e);
            }

            // Nothing is returned to the caller.
            return null;
        }
    }
}
