/*
 * Removes a user or group account from a site's second level authentication exclusion list. The
 * input model carries the account, its type and an optional site id, and Validate accepts only the
 * User and Group types. The process checks the account through LDAP, resolves the site, fetches
 * the TwoFactorAuthSetting, lets the model remove the entry and saves the setting. A failed
 * removal or save unlocks the setting before the error is rethrown.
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
    public class Remove2FAExcludeUserGroupListProcModel : BaseInputModel<TwoFactorAuthSetting>
    {
        /// <summary>
        /// Zero is the default and means no site was given; it is replaced with the current site
        /// before the fetch.
        /// </summary>
        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; } = 0;

        [Parameter(Mandatory = true)]
        [ValidateLength(1, 255)]
        public string Account { get; set; }

        /// <summary>
        /// When Type is omitted, the account is treated as a user.
        /// </summary>
        [Parameter(Mandatory = false)]
        public UserType Type { get; set; } = UserType.User;

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool UpdateObject(TwoFactorAuthSetting model)
        {
            // Unlike the add models, this does not check any exclusion on/off switch on the
            // setting before removing.
            model.RemoveUserGroup(Account, Type);
            return true;
        }

        public override bool Validate()
        {
            if (string.IsNullOrEmpty(Account))
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            // Any UserType value other than User or Group is rejected here.
            if (Type != UserType.User && Type != UserType.Group)
                throw new RASOperationException("Only User/Group Type is allowed.", RASErrorCategory.InvalidOperation);

            return true;
        }
    }

    public class Remove2FAExcludeUserGroupListProc : BaseProcess<Remove2FAExcludeUserGroupListProcModel>
    {
        GenericProcessHelper GenericProcessHelper;

        public Remove2FAExcludeUserGroupListProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The LDAP check runs before the setting is fetched, using the type's enum name. If it
            // fails, the command stops with InvalidResult and the setting is never read.
            if (!CurrentSession.IsSuccess(CurrentSession.ValidateLDAP(InputModel.Account, InputModel.Type.ToString())))
                throw new RASOperationException("Error: Account provided is not in LDAP format", RASErrorCategory.InvalidResult);

            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            TwoFactorAuthSetting setting =
               (TwoFactorAuthSetting)GenericProcessHelper.GetGenObjSettings(typeof(TwoFactorAuthSetting), InputModel.SiteId,
               true);
            if (setting == null)
                throw new RASOperationException("RAS Second Level Authentication settings not found",
                    RASErrorCategory.ObjectNotFound);

            // Either a failed removal or a failed save calls UnlockTable on the fetched setting,
            // then rethrows with the original as the inner exception.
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

            // No object is returned to the caller.
            return null;
        }
    }
}
