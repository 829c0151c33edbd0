/*
 * Sends a test email to one or more recipients given as a single comma-separated string. The
 * string is rebuilt with semicolons between the addresses before it is passed to the helper, and a
 * verbose log entry is then written.
 */
using System;
using System.Management.Automation;
using System.Text;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Services;

namespace RASAdminEngine.Processes.SettingsProc
{
    public class SendTestEmailProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true)]
        [ValidateEmail(1)]
        public string Email { get; set; } = null;
    }

    [SignalRCommand("Send", "TestEmail", typeof(SendTestEmailProc), typeof(SendTestEmailProcModel), Core.Interfaces.APIVersion.v5)]
    public class SendTestEmailProc : BaseProcess<SendTestEmailProcModel>
    {
        private readonly GenericProcessHelper GenericProcessHelper;

        public SendTestEmailProc(Context context)
            : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Invokes the cmdlet to make function calls.
        /// </summary>
        protected override object BeginProcess()
        {
            var emailBuilder = new StringBuilder();
            // Entries are not trimmed, so any spaces after commas stay part of each address.
            var emails = InputModel.Email.Split(',');
            if (emails.Length == 0)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_EMAIL_ADDRESS_FOUND);
            }
            
            foreach (var email in emails)
            {
                if (emailBuilder.Length > 0)
                    emailBuilder.Append(";");
                emailBuilder.Append(email);
            }

            GenericProcessHelper.SendTestMail(emailBuilder.ToString());
            CurrentSession.Log("RAS Mailbox settings test was sent.", Core.LogLevel.Verbose);
            return null;
        }
    }
}
