/*
 * Sends invitation emails to a comma-separated list of recipients, after checking that mail server
 * settings exist. BeginProcess first loads the mailbox settings and fails if the SMTP server or
 * the sender address is empty. It then converts commas to semicolons and hands the list to the
 * helper. It logs on success and returns no result.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.InvitationEmailProc
{
    public class SendInvitationEmailProcModel : BaseInputModel
    {
        /// <summary>
        /// Each comma-separated address is checked by ValidateEmails. This separator must match the
        /// comma that BeginProcess replaces.
        /// </summary>
        [ValidateEmails(Separator = ',')]
        [Parameter(Mandatory = true, Position = 0)]
        public string Recipients { get; set; }
    }

    [SignalRCommand("Send", "InvitationEmail", typeof(SendInvitationEmailProc), typeof(SendInvitationEmailProcModel), APIVersion.v5)]
    public class SendInvitationEmailProc : BaseProcess<SendInvitationEmailProcModel>
    {
        private readonly GenericProcessHelper GenericProcessHelper;
        public SendInvitationEmailProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        private void ValidateMailboxSettings()
        {
            RASMailboxSettings sObject = new RASMailboxSettings();
            GenericProcessHelper.GetDefaultListObject(sObject, 0, false, false);
            // If either field is empty, mail cannot be sent, so the error is raised before any
            // send is attempted.
            if (String.IsNullOrEmpty(sObject.SMTPServer) || String.IsNullOrEmpty(sObject.SenderAddress))
                throw new RASOperationException(ErrorCode.AdminEngine_MailServerNotConfigured, ResourceName.IDS_MAIL_SERVER_NOT_CONFIGURED);
        }

        protected override object BeginProcess()
        {
            ValidateMailboxSettings();
            // Example: the input "first,second" reaches the helper as "first;second".
            GenericProcessHelper.SendRASInvitations(InputModel.Recipients.Replace(',', ';'));
            CurrentSession.Log("Invitation email sent successfully.", LogLevel.Verbose);
            return null;
        }
    }
}
