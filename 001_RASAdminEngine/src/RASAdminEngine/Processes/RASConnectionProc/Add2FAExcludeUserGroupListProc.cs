/*
 * Adds a user or group account to a site's second level authentication exclusion list. First the
 * account is checked through LDAP. Then the site is resolved, the TwoFactorAuthSetting is fetched
 * and updated by the input model, and the setting is saved. Any failure during the update or the
 * save unlocks the setting before the error is rethrown.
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
    public class Add2FAExcludeUserGroupListProc : BaseProcess<Add2FAExcludeUserGroupListProcModel>
    {
        GenericProcessHelper GenericProcessHelper;

        public Add2FAExcludeUserGroupListProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The LDAP check runs before the setting is fetched, using the enum name of the
            // account type as text. An account that fails the check stops the command with
            // InvalidResult, and the setting is never read.
            if(!CurrentSession.IsSuccess(CurrentSession.ValidateLDAP(InputModel.Account, InputModel.Type.ToString())))
                throw new RASOperationException("Error: Account provided does not exist", RASErrorCategory.InvalidResult);

            // A site id of zero means none was given, so the session's current site is used.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            TwoFactorAuthSetting setting =
               (TwoFactorAuthSetting)GenericProcessHelper.GetGenObjSettings(typeof(TwoFactorAuthSetting), InputModel.SiteId, 
               true);
            if (setting == null)
                throw new RASOperationException("RAS Second Level Authentication settings not found",
                    RASErrorCategory.ObjectNotFound);

            // Either a failed update or a failed save calls UnlockTable and is rethrown with the
            // original as the inner exception.
            try
            {
                InputModel.UpdateObject(setting);
                GenericProcessHelper.SetGenObjSettings(setting, 0);
                CurrentSession.Log("[Connection Setting] Second Level Authentication User/Group exclusion list updated.", LogLevel.Verbose);
            }
            catch (Exception e)
            {
                GenericProcessHelper.UnlockTable(setting);
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, e);
            }

            return null;
        }
    }
}
