/*
 * Updates the mailbox (SMTP) settings used for outgoing mail, which are read and saved with a site
 * id of 0 rather than a resolved site. Validate requires at least one supplied value. UpdateObject
 * copies the supplied values onto the stored settings and then enforces the authentication rule.
 * BeginProcess saves the result, or calls UnlockTable and rethrows as InvalidOperation if anything
 * fails.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;
using System.Security;

namespace RASAdminEngine.Processes.RASSettingsProc
{
    public class SetRASMailboxSettingsProcModel : BaseInputModel<RASMailboxSettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string SMTPServer { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string SenderAddress { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string Username { get; set; }

        /// <summary>
        /// The Password arrives as a SecureString, and the JsonConverter lets it be filled from
        /// JSON input as well.
        /// </summary>
        [Parameter(Mandatory = false)]
        [JsonConverter(typeof(SecureStringConverter))]
        [ValidateNotNullOrEmpty]
        public SecureString Password { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RequireAuth { get; set; }
        [Parameter(Mandatory = false)]
        public MailboxTLS? UseTLS { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool UpdateObject(RASMailboxSettings model)
        {
            // Whether authentication was required before this call is captured first, because the
            // check at the end compares it with the new state.
            bool wasAuthRequired = model.RequireAuth == true;
            if (!String.IsNullOrEmpty(this.SMTPServer))
                model.SMTPServer = this.SMTPServer;
            if (!String.IsNullOrEmpty(this.SenderAddress))
                model.SenderAddress = this.SenderAddress;
            if (this.UseTLS.HasValue)
                model.UseTLS = this.UseTLS.Value;
            if (this.RequireAuth != null)
                model.RequireAuth = this.RequireAuth.Value;
            if (!String.IsNullOrEmpty(this.Username))
                model.Username = this.Username;
            // The password is stored through the model's SetPassword using the parent process's
            // session, not assigned directly.
            if ((this.Password != null) && (this.Password.Length > 0))
                model.SetPassword(ParentProcess.GetSession(), this.Password);

            // Two rules apply when authentication ends up required. The stored Username must be
            // non-empty, and if authentication was off before, a password must be supplied in this
            // same call. For example, turning RequireAuth on with only a Username throws, while
            // changing the Username of an already-authenticated mailbox without a password passes.
            if (model.RequireAuth == true && (String.IsNullOrEmpty(model.Username) || (!wasAuthRequired && ((this.Password == null) || (this.Password.Length == 0)))))
                throw new RASOperationException($"Username and Password are required for SMTP Server authentication!", RASErrorCategory.InvalidOperation);

            return true;
        }

        public override bool Validate()
        {
            // RequireAuth or UseTLS alone is enough to pass, since both are checked for any value,
            // including false.
            if (!this.UseTLS.HasValue && this.RequireAuth == null && String.IsNullOrEmpty(this.SMTPServer)&& String.IsNullOrEmpty(this.SenderAddress) && String.IsNullOrEmpty(this.Username) && ((this.Password == null) ||
                                (this.Password.Length == 0)))
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            return true;
        }
    }

    public class SetRASMailboxSettingsProc : BaseProcess<SetRASMailboxSettingsProcModel>
    {
        GenericProcessHelper GenericProcessHelper;

        public SetRASMailboxSettingsProc(Context context) : base(context)
        {
            this.GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The 0 used here, and again when saving, is a fixed site argument; this command has
            // no SiteId parameter.
            RASMailboxSettings mailboxSettings = (RASMailboxSettings)GenericProcessHelper.GetGenObjSettings(typeof(RASMailboxSettings), 0, true);
            if (mailboxSettings == null)
                throw new RASOperationException("RAS Mailbox settings not found", RASErrorCategory.ObjectNotFound);

            try
            {
                InputModel.UpdateObject(mailboxSettings);
                GenericProcessHelper.SetGenObjSettings(mailboxSettings, 0);
                CurrentSession.Log("RAS Mailbox Settings updated.", LogLevel.Verbose);
            }
            catch (Exception ex)
            {
                // When the authentication check throws, the model has already been partly changed,
                // but SetGenObjSettings is skipped, so nothing is saved.
                GenericProcessHelper.UnlockTable(mailboxSettings);
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, ex);
            }

            return null;
        }
    }
}
