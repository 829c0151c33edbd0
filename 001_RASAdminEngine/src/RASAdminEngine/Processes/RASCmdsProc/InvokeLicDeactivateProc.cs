/*
 * Deactivates the license for an account by calling CurrentSession.ActivateLicense with the
 * activation flag false and an empty key. It follows the same steps as the activate process: a
 * strict email check, then password conversion, then status handling. In that handling the
 * not-activated code is only logged as a warning, while any other failure throws.
 */
using System;
using System.Management.Automation;
using System.Net.Mail;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.RASCmdsProc
{
    public class InvokeLicDeactivateProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true, Position = 0)]
        [RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
        public string Email { get; set; }

        [Parameter(Mandatory = true, Position = 1)]
        [RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool Validate()
        {
            return true;
        }
    }

    public class InvokeLicDeactivateProc : BaseProcess<InvokeLicDeactivateProcModel>
    {
        public InvokeLicDeactivateProc(Context context)
           : base(context)
        {
        }

        protected override object BeginProcess()
        {
            MailAddress addr = new MailAddress(InputModel.Email);
            // Rejects malformed text, which throws from the constructor, as well as text that
            // MailAddress parses but normalizes to a different Address.
            if (addr.Address != InputModel.Email) throw new RASOperationException("Invalid Email", RASErrorCategory.InvalidData);
            string errMessage = "";
            string password = ProcessHelpers.SecureStringToString(InputModel.Password);
            LogLevel logLveel = LogLevel.Verbose;
            // false selects deactivation; no key is needed, so an empty string is sent.
            var status = CurrentSession.ActivateLicense(InputModel.Email, password, "", false, ref errMessage);
            if (!CurrentSession.IsSuccess(status))
            {
                // For this code the command still completes, and the returned message is logged as
                // a warning instead of being thrown.
                if (status == (uint)ErrorCode.RemoteSett_License_NotActivated)
                {
                    logLveel = LogLevel.Warning;
                }
                else
                {
                    CommonProcessHelper.ThrowNewOperationException(errMessage, status);
                }
            }
            // Verbose on success, Warning for the not-activated case; nothing is logged when the
            // message is empty.
            if (!String.IsNullOrEmpty(errMessage)) CurrentSession.Log(errMessage, logLveel);
            return null;
        }
    }
}
