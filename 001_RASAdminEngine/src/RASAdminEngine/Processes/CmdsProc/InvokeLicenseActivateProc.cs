/*
 * Activates a license for an account. The MAC address is normalised and the SecureString password
 * is turned into plain text. Both then go, with the email and optional key, to the session's
 * ActivateLicense call with the activate flag set to true. The returned state decides whether to
 * throw, and the result text filled in by the call is logged.
 */
using RASAdminEngine.Core.Attributes;
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core.Parsing;
using System;
using System.Security;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core;

namespace RASAdminEngine.Processes.CmdsProc
{
    public class InvokeLicActivateProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true, Position = 0)]
        [ValidateEmail(1)]
        public string Email { get; set; }

        [Parameter(Mandatory = true, Position = 1)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }

        [Parameter(Mandatory = false, Position = 2)]
        public string Key { get; set; }

        [Parameter(Mandatory = false, Position = 3)]
        [ValidateMAC]
        public string MacAddress { get; set; }
    }

    [SignalRCommand("Invoke", "LicenseActivate", typeof(InvokeLicenseActivateProc), typeof(InvokeLicActivateProcModel), APIVersion.v5)]
    public class InvokeLicenseActivateProc : BaseProcess<InvokeLicActivateProcModel>
    {
        public InvokeLicenseActivateProc(Core.Context context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            // Runs before ActivateLicense so that the MAC passed on is already upper-case and
            // dash-separated.
            RewriteMAC();

            string ActivationResult = "";
            String rawpassword = GetRawPasswordFromSecureString();
            LogLevel loglevel = LogLevel.Verbose;

            uint retState = CurrentSession.ActivateLicense(InputModel.Email, rawpassword, InputModel.Key, InputModel.MacAddress, true, ref ActivationResult);
            if (!CurrentSession.IsSuccess(retState)) 
            {
                // Status 1048581 does not throw. It only raises the log level of the result text
                // to Warning.
                if (retState == 1048581)
                    loglevel = LogLevel.Warning;
                else
                    throw new RASOperationExceptionWithParams((ErrorCode)retState, ResourceName.IDS_ERROR_MESSAGE, ActivationResult);

            }

            // Empty result text is not logged, whichever level was chosen.
            if (!String.IsNullOrEmpty(ActivationResult))
                CurrentSession.Log(ActivationResult, loglevel);

            return null;
        }

        private void RewriteMAC()
        {
            if (!String.IsNullOrEmpty(InputModel.MacAddress))
            {
                // For example, "aa:bb:cc:dd:ee:ff" becomes "AA-BB-CC-DD-EE-FF". Null or empty
                // input is left untouched.
                InputModel.MacAddress = InputModel.MacAddress.Replace(':', '-').ToUpperInvariant();//Convert Input format to RegEx Standards MAC Address Format.
            }
        }

        /// <summary>
        /// The method is protected virtual, so a subclass can supply the password some other way.
        /// </summary>
        protected virtual string GetRawPasswordFromSecureString()
        {
            String returnstruct = ProcessHelpers.SecureStringToString(InputModel.Password);
            return returnstruct;
        }
    }
}
