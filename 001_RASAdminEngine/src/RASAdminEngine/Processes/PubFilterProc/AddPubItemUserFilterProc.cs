namespace RASAdminEngine.Processes.PubFilterProc
{
    using RASAdminEngine.Core.Attributes;
    using RASAdminEngine.Core.Exceptions;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Core.Process;

    using System.Management.Automation;

    /// <summary>
    /// Add allowed users to published item
    /// </summary>
    public sealed class AddPubItemUserFilterProcModel : SetPubItemFilterProcModel
    {
        /// <summary>
        /// Add a user account
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string Account { get; set; }

        /// <summary>
        /// A user SID
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string SID { get; set; }

        /// <summary>
        /// Add a user to the published item's User filter list.
        /// </summary>
        /// <param name="model">The published object.</param>
        /// <returns>True if client is sucessfully added.</returns>
        public override bool UpdateObject(PubItem model)
        {
            // Both parameters are optional, but at least one must be given; either alone
            // identifies the user.
            if (string.IsNullOrEmpty(this.Account) && string.IsNullOrEmpty(this.SID))
            {
                throw new RASOperationException("Invalid parameters - Neither Account or SID is passed", RASErrorCategory.InvalidOperation);
            }

            string userGuid = string.Empty;
            string userAccount = string.Empty;
            string userDomain = string.Empty;
            bool isUserAccount = true;

            // If SID parameter is passed, translate it to account
            if (!string.IsNullOrEmpty(this.SID))
            {
                // When SID is given it wins: the account name it translates to replaces any
                // Account value passed.
                this.Account = ProcessHelpers.TranslateSID(this.SID);
            }

            // If its URI format for AD account, remove 'SID://' prefix and replace '/' with '\'.
            if (!string.IsNullOrEmpty(this.Account) && this.Account.StartsWith("SID://"))
            {
                this.Account = this.Account.Substring(6);
                this.Account = this.Account.Replace("/", "\\");
            }

            // Fills the GUID, account, domain and user-or-group flag by ref; a false return aborts
            // before the list changes.
            if (!ProcessHelpers.TranslateAccount(this.Account, ref userGuid, ref userAccount, ref userDomain, ref isUserAccount))
            {
                throw new RASOperationException("Failed to translate account for " + this.Account, RASErrorCategory.InvalidResult);
            }

            UserType userType = isUserAccount ? UserType.FWB_USERACCOUNTTYPE : UserType.FWB_GROUPACCOUNTTYPE;
            string userSid = "SID://" + userDomain + "/" + userAccount;
            string accountDomain = userDomain + "/" + userAccount;
            UserFilter userFilter = new UserFilter(userSid, userType, userGuid);

            // Look in the filter list for duplicate user
            if (model.AllowedUsers.IndexOf(userFilter) != -1)
            {
                // Throw exception for duplicate
                throw new RASOperationException(userType + " " + accountDomain + "is already in the list.", RASErrorCategory.ResourceExists);
            }

            // Add to User filter list
            model.AllowedUsers.Add(userFilter);

            return true;
        }

        /// <summary>
        /// Validation
        /// Nothing has to be done here.
        /// </summary>
        /// <returns>Always returns true</returns>
        public override bool Validate()
        {
            // Nothing to validate
            return true;
        }
    }
}
