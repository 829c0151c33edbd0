/*
 * Deactivates an account's license by calling the same ActivateLicense session method with the
 * activate flag false and an empty key and MAC. A failed state throws with the result text, except
 * status 1048581, whose text is logged as a warning. Otherwise any result text is logged at
 * Verbose.
 */
using RASAdminEngine.Core.Attributes;
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core.Parsing;
using System.Security;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core;

namespace RASAdminEngine.Processes.CmdsProc
{
    public class InvokeLicenseDeactivateProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true, Position = 0)]
        [ValidateEmail(1)]
        public string Email { get; set; }

        [Parameter(Mandatory = true, Position = 1)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }
    }

    [SignalRCommand("Invoke", "LicenseDeactivate", typeof(InvokeLicenseDeactivateProc), typeof(InvokeLicenseDeactivateProcModel), APIVersion.v5)]
    public class InvokeLicenseDeactivateProc : BaseProcess<InvokeLicenseDeactivateProcModel>
    {
        public InvokeLicenseDeactivateProc(Core.Context context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            string ActivationResult = "";
            string rawpassword = ProcessHelpers.SecureStringToString(InputModel.Password);
            LogLevel loglevel = LogLevel.Verbose;

            // Passing false selects deactivation. Key and MAC are not used for this, so empty
            // strings are sent.
            uint retState = CurrentSession.ActivateLicense(InputModel.Email, rawpassword, "", "", false, ref ActivationResult);
            if (!CurrentSession.IsSuccess(retState)) 
            {
                // Handled as in activation: this one status becomes a warning instead of an
                // exception.
                if (retState == 1048581)
                    loglevel = LogLevel.Warning;
                else
                    throw new RASOperationExceptionWithParams((ErrorCode)retState, ResourceName.IDS_ERROR_MESSAGE, ActivationResult);
            }

            if (!string.IsNullOrEmpty(ActivationResult))
                CurrentSession.Log(ActivationResult, loglevel);

            return null;
        }
    }
}
