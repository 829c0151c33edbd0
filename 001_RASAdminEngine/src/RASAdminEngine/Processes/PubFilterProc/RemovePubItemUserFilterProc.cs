namespace RASAdminEngine.Processes.PubFilterProc
{
    using RASAdminEngine.Core.Attributes;
    using RASAdminEngine.Core.Exceptions;
    using RASAdminEngine.Core.OutputModels;

    using System;
    using System.Linq;
    using System.Management.Automation;
    using System.Security.Principal;

    /// <summary>
    /// Class to remove published item user filter.
    /// </summary>
    public sealed class RemovePubItemUserFilterProcModel : SetPubItemFilterProcModel
    {
        /// <summary>
        /// Remove a user Account
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        [HiddenInREST]
        public string Account { get; set; }

        /// <summary>
        /// Remove a User SID
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        [HiddenInREST]
        public string SID { get; set; }

        /// <summary>
        /// Remove a user from the published item's user filter list.
        /// </summary>
        /// <param name="model">The published object.</param>
        /// <returns>True if client is sucessfully added.</returns>
        public override bool UpdateObject(PubItem model)
        {
            // Both parameters are optional, but at least one must be given.
            if (string.IsNullOrEmpty(this.Account) && string.IsNullOrEmpty(this.SID))
            {
                throw new RASOperationException("Invalid parameters - Neither Account or SID is passed", RASErrorCategory.InvalidOperation);
            }

            // First pass: match the given SID or Account against the stored values, ignoring case.
            // The first hit is removed and the method returns at once, so the index never moves
            // past a removal.
            for (int i = 0; i < model.AllowedUsers.Count; i++)
            {
                UserFilter userFilter = model.AllowedUsers[i];
                if ((!string.IsNullOrEmpty(this.SID) && userFilter.Sid.Equals(this.SID, StringComparison.OrdinalIgnoreCase)) ||
                    ((!string.IsNullOrEmpty(this.Account) && userFilter.Account.Equals(this.Account, StringComparison.OrdinalIgnoreCase))))
                {
                    // found. remove entry
                    model.AllowedUsers.RemoveAt(i);
                    return true;
                }
            }

            // Not found directly; look up the SID of the account and compare against the rules
            try
            {
                // Fallback, used only when only Account was given: look up its SID through Windows
                // and retry by SID.
                if (string.IsNullOrEmpty(this.SID))
                {
                    if (!string.IsNullOrEmpty(this.Account) && this.Account.StartsWith("SID://"))
                    {
                        this.Account = this.Account.Substring(6);
                        this.Account = this.Account.Replace("/", "\\");
                    }

                    NTAccount ntAccount = new NTAccount(this.Account);
                    // Translate throws IdentityNotMappedException for an unknown account; the
                    // catch below wraps it.
                    SecurityIdentifier sid = (SecurityIdentifier)ntAccount.Translate(typeof(SecurityIdentifier)); ;
                    // The SID becomes its standard "S-1-..." string form, which the second pass
                    // compares.
                    this.SID = sid.ToString();
                }

                for (int i = 0; i < model.AllowedUsers.Count; i++)
                {
                    UserFilter userFilter = model.AllowedUsers[i];
                    if (userFilter.Sid.Equals(this.SID, StringComparison.OrdinalIgnoreCase))
                    {
                        model.AllowedUsers.RemoveAt(i);
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure in lookup or removal, including a failed translation, surfaces as
                // InvalidOperation with the original as inner exception.
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, e);
            }

            // Reached only when neither pass found a match.
            throw new RASOperationException("Entry not found in list", RASErrorCategory.ObjectNotFound);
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
