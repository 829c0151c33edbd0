/*
 * Adds one gateway IP address to a site's second level authentication gateway IP exclusion list.
 * The input model carries the IP and an optional site id. The process resolves the site, fetches
 * the site's TwoFactorAuthSetting, lets the model add the IP and then saves the setting back. The
 * add is refused when gateway IP exclusion is switched off on the fetched setting.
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
    public class Add2FAExcludeGWIPProcModel : BaseInputModel<TwoFactorAuthSetting>
    {
        [Parameter(Mandatory = true, Position = 0)]
        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        public string IP { get; set; }

        /// <summary>
        /// Zero is the default and means no site was given; BeginProcess replaces it with the
        /// session's current site before anything is fetched.
        /// </summary>
        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; } = 0;

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool UpdateObject(TwoFactorAuthSetting model)
        {
            // The switch is checked before AddGWIP, so the list is not changed while exclusion is
            // off. Because this runs inside BeginProcess's try, the error reaches the caller
            // wrapped as the generic "Error occured" exception, with this message kept as its
            // inner exception.
            if (!model.ExcludeClientGWIPs)
                throw new RASOperationException("RAS Second Level Authentication Gateway IP exclusion is disabled.",
                    RASErrorCategory.InvalidOperation);

            model.AddGWIP(IP);
            return true;
        }

        public override bool Validate()
        {
            if (string.IsNullOrEmpty(IP))
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            return true;
        }
    }

    public class Add2FAExcludeGWIPProc : BaseProcess<Add2FAExcludeGWIPProcModel>
    {
        GenericProcessHelper GenericProcessHelper;

        public Add2FAExcludeGWIPProc(Context context) : base(context)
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

            // The update and the save share one try, so a failure in either calls UnlockTable on
            // the fetched setting before the error is rethrown with the original as its inner
            // exception.
            try
            {
                InputModel.UpdateObject(setting);
                GenericProcessHelper.SetGenObjSettings(setting, InputModel.SiteId);
                CurrentSession.Log("[Connection Setting] Second Level Authentication GW IP exclusion list updated.", LogLevel.Verbose);
            }
            catch (Exception e)
            {
                GenericProcessHelper.UnlockTable(setting);
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, e);
            }

            // No object is returned; success shows only in the verbose log entry.
            return null;
        }
    }
}
