using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interface;
using System;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;

namespace WebAdminService.Helpers
{
    /// <seealso cref="RASAdminEngine.Core.Interface.IAccountManagement" />
    public class AccountManagement : IAccountManagement
    {
        /// <summary>
        /// Translates the account.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="SIDStr">The sid string.</param>
        /// <param name="NameOnly">The name only.</param>
        /// <param name="DomainMachineBuiltin">The domain machine built in.</param>
        /// <param name="bUser">if set to <c>true</c> [b user].</param>
        /// <returns></returns>
        public bool TranslateAccount(string Name, ref string SIDStr, ref string NameOnly, ref string DomainMachineBuiltin, ref bool bUser)
        {
            string sTrans;
            SecurityIdentifier sidTrans;
            // Translating the name to a SID and back is outside the try, so an unknown name throws
            // to the caller instead of returning false.
            NTAccount ntAccount = new NTAccount(Name);
            sidTrans = (SecurityIdentifier)ntAccount.Translate(typeof(SecurityIdentifier));
            SIDStr = sidTrans.ToString();
            // The round trip yields the canonical "AUTHORITY\name" form whatever spelling was
            // passed in.
            sTrans = sidTrans.Translate(typeof(NTAccount)).Value;

            string[] aTrans = sTrans.Split('\\');

            // No backslash means no authority prefix, so the local machine is assumed.
            if (aTrans.Length == 1)
                DomainMachineBuiltin = Environment.MachineName;
            else
                DomainMachineBuiltin = aTrans[0];

            if (aTrans.Length == 1)
                NameOnly = aTrans[0];
            else
                NameOnly = aTrans[1];

            try
            {
                // We cannot check the SID universally without knowing if the account 
                // is in the context of a security domain or machine admin, let's check:
                ContextType eContextType = ContextType.Machine;
                string sHostName = Environment.MachineName;

                // Check if SID is under a domain context
                if ((aTrans.Length != 1) && ((string.Compare(aTrans[0], Environment.MachineName, StringComparison.CurrentCulture) != 0) && (string.Compare(aTrans[0], @"BUILTIN", StringComparison.CurrentCulture) != 0)))
                {
                    eContextType = ContextType.Domain;
                    sHostName = aTrans[0];
                }

                using (var pc = new PrincipalContext(eContextType, sHostName))
                {
                    Principal p = Principal.FindByIdentity(pc, IdentityType.Sid, SIDStr);

                    if (p == null)
                        throw new RASOperationException("Failed to get Principal by SID", RASErrorCategory.ObjectNotFound);

                    // bUser is assigned only here. On a false return it keeps the caller's value,
                    // while SIDStr, NameOnly and DomainMachineBuiltin are already set.
                    bUser = p is UserPrincipal;
                }

            }
            catch (Exception)
            {
                // Any lookup failure, including a missing principal, is reported as false.
                return false;
            }
            return true;
        }
    }
}
