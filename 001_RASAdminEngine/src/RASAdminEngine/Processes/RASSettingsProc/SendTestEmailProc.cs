/*
 * Sends a test mail to one or more addresses given as a single comma-separated string. The string
 * is split on commas and rejoined with semicolons, and the result is passed to
 * GenericProcessHelper.SendTestMail. No site is resolved.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using System.Linq;
using System.Management.Automation;
using System.Text;

namespace RASAdminEngine.Processes.RASSettingsProc
{
    public class SendTestEmailProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true)]
        [ValidateLength(1, 255)]
        public string Email { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool Validate()
        {
            // Rejects a null or empty Email before BeginProcess splits it.
            if (string.IsNullOrEmpty(this.Email))
                throw new RASOperationException("No test email addresses available.", RASErrorCategory.InvalidOperation);

            return true;
        }
    }

    public class SendTestEmailProc : BaseProcess<SendTestEmailProcModel>
    {
        GenericProcessHelper GenericProcessHelper;

        public SendTestEmailProc(Context context) : base(context)
        {
            this.GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            StringBuilder emailAddresses = new StringBuilder();
            string[] emails = InputModel.Email.Split(new char[] { ',' });

            if (emails.Count() == 0) throw new RASOperationException("Invalid email address found.", RASErrorCategory.InvalidOperation);

            // The entries are joined with ';' between them and are neither trimmed nor filtered.
            // For example, "a@x,b@y" becomes "a@x;b@y", "a@x, b@y" keeps the space, and "a,,b"
            // becomes "a;;b".
            foreach(var email in emails)
            {
                if (emailAddresses.Length > 0)
                    emailAddresses.Append(";");

                emailAddresses.Append(email);
            }

            GenericProcessHelper.SendTestMail(emailAddresses.ToString());
            CurrentSession.Log("RAS Mailbox settings test was sent.", LogLevel.Verbose);

            return null;
        }
    }
}
