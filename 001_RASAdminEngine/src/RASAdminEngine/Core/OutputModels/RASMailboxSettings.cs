using RASAdminEngine.Core.Attributes;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Container for RAS Mailbox default settings (default type 92)
    /// </summary>
    public class RASMailboxSettings : RASBaseGenericDefaultObj
    {
        /// <summary>
        /// The encryption mode used for requests to the mail server
        /// </summary>
        [FormatTableView(columnIndex: 0, displayLenght: 24)]
        public MailboxTLS UseTLS { get; internal set; }

        /// <summary>
        /// If Authentication is required for SMTP request
        /// </summary>
        [FormatTableView(columnIndex: 1, displayLenght: 6)]
        public bool RequireAuth { get; internal set; }

        /// <summary>
        /// The DNS name or IP address of the mail server
        /// </summary>
        [FormatTableView(columnIndex: 2, displayLenght: 18)]
        public string SMTPServer { get; internal set; }

        /// <summary>
        /// The sender address of the mail server
        /// </summary>
        [FormatTableView(columnIndex: 3, displayLenght: 18)]
        public string SenderAddress { get; internal set; }

        /// <summary>
        /// The user name used to log in to the mail server
        /// </summary>
        [FormatTableView(columnIndex: 4, displayLenght: 18)]
        public string Username { get; internal set; }

        /// <summary>
        /// The password used to log in to the mail server
        /// </summary>
        internal SecurePasswordKey Password { get; set; }

        /// <summary>
        /// Kept out of the table view but still stored under the "EmailAddress" key.
        /// </summary>
        internal string TestEmailAddress { get; set; }

        public RASMailboxSettings()
        {
            // Created here so that loading in Serialize always has a non-null object to fill.
            Password = new SecurePasswordKey();
        }

        internal override uint GetDefaultType()
        {
            // Must stay 92 to match the default type named in the class summary.
            return 92;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Mailbox Settings";
        }

        /// <summary>
        /// The same calls load or save depending on bLoad. Some XML keys differ from the property
        /// names, such as RequireAuth as "UseAuth" and SenderAddress as "SenderAddr", so renaming a
        /// property must leave its key string unchanged.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            UseTLS = RASSerialize.Property<MailboxTLS>(UseTLS, bLoad, ref parentNode, "UseTLS");
            RequireAuth = RASSerialize.Property<bool>(RequireAuth, bLoad, ref parentNode, "UseAuth");
            SMTPServer = RASSerialize.Property<string>(SMTPServer, bLoad, ref parentNode, "SMTPServer");
            SenderAddress = RASSerialize.Property<string>(SenderAddress, bLoad, ref parentNode, "SenderAddr");
            Username = RASSerialize.Property<string>(Username, bLoad, ref parentNode, "UserName");
            TestEmailAddress = RASSerialize.Property<string>(TestEmailAddress, bLoad, ref parentNode, "EmailAddress");
            // The password is handled by its own Serialize, which uses two XML nodes: "Password"
            // and "PWBuffSize".
            Password.Serialize(bLoad, ref parentNode, "Password", "PWBuffSize");
        }
    }
}
