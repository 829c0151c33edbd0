
/*
 * Defines the entry names, default values and TLS choice codes for outgoing mail settings under
 * the MailSetup key: sender address, SMTP server, authentication, TLS use, account credentials and
 * an email address. Each P_E_ name pairs with a P_D_ default of the same suffix where one exists.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class MailboxConsts
    {
        public const string P_K_MAILSETUP = "MailSetup";
        public const string P_E_MAILBOX_SENDERADDR = "SenderAddr";
        public const string P_D_MAILBOX_SENDERADDR = "";
        public const string P_E_MAILBOX_SMTPSERVER = "SMTPServer";
        public const string P_D_MAILBOX_SMTPSERVER = "";
        public const string P_E_MAILBOX_USEAUTH = "UseAuth";
        public const bool P_D_MAILBOX_USEAUTH = false;

        public const string P_E_MAILBOX_USETLS = "UseTLS";
        /// <summary>
        /// TLS codes 0 to 4: off, on, use if available, then one code each for TLS 1.2 and 1.3. The
        /// default, 0, leaves TLS off.
        /// </summary>
        public const int P_V_MAILBOX_USETLS_DONTUSE = 0;
        public const int P_V_MAILBOX_USETLS_USE = 1;
        public const int P_V_MAILBOX_USETLS_USEIFAVAIL = 2;
        public const int P_V_MAILBOX_USETLS_1_2 = 3;
        public const int P_V_MAILBOX_USETLS_1_3 = 4;
        public const int P_D_MAILBOX_USETLS = P_V_MAILBOX_USETLS_DONTUSE;

        //These two values are used for authentication
        public const string P_E_MAILBOX_USERNAME = "UserName";
        public const string P_D_MAILBOX_USERNAME = "";
        /// <summary>
        /// The password entry has no default constant, unlike the username.
        /// </summary>
        public const string P_E_MAILBOX_PASSWORD = "Password";
        public const string P_E_MAILBOX_PWBUFFSIZE = "PWBuffSize";
        public const string P_E_EMAILADDRESS = "EmailAddress";
        public const string P_D_EMAILADDRESS = "";
    }
}
