using RASAdminEngine.Core.Exceptions;
using System;
using System.Linq;

namespace RASAdminEngine.Core.Attributes
{
    public class ValidateNotifScriptArguments : ParameterValidationAttribute
    {
        internal override void Validate (object value)
        {
            string ValidStringArguments = "($FARM-NAME),($SITE-NAME),($SERVER-ADDRESS),($TRIGGER-ADDRESS),($THRESHOLD-DIRECTION),($THRESHOLD-VALUE),($NOTIFICATION-TIME),($NOTIFICATION-TYPE),($CA),($TENANTNAME),($ENROLLMENTMETHOD),($TENANTBROKER),($HOSTPOOL),($WORKSPACE),($RESOURCEGROUP),($LOCATION),($PROVIDER)";
            // A space after each ')' splits run-together arguments, e.g. ($CA)($LOCATION) becomes
            // two tokens.
            string val = value.ToString().Replace(")", ") ").Trim(); // Makes each argument separate from the next

            // Break apart the list of string by space delimiter and check that each argument is valid
            if (val.Trim().Split(' ').Where(x => !ValidStringArguments.Contains(x.Trim()) && !String.IsNullOrWhiteSpace(x.Trim())).Any())
            {
                // Blank tokens are ignored; any other token not found in the list rejects the
                // whole value.
                throw new RASAttributeValidationException(ResourceName.IDS_NOT_A_VALID_NOTIF_SCRIPT_ARGUMENT);
            }
        }
    }
}
