using System;
using System.Security;
using System.Xml;

using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// A notification script entry kept as a list object; GetDBTableID ties every instance to one
    /// fixed table ID.
    /// </summary>
    public class NotificationScript : RASListObj
    {
        /// <summary>
        /// Gets the Script Name
        /// </summary>
        [FormatTableView(2, 18)]
        public string Name
        {
            get => m_Name;
            internal set => m_Name = value;
        }

        /// <summary>
        /// Gets the SiteId on which the Script is residing
        /// </summary>
        [FormatTableView(0, 6)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        /// <summary>
        /// Gets the file of the scrtipt to be executed.
        /// </summary>
        [FormatTableView(3, 30)]
        public string Command
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the script runtime arguments.
        /// </summary>
        public string Arguments
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the script runtime initial directory.
        /// </summary>
        public string InitialDirectory
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the script runtime user name
        /// </summary>
        public string Username
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the script runtime user password.
        /// </summary>
        internal String Password
        {
            // Internal on both accessors, so only code in this assembly can read or set it. After
            // SetPassword it holds the session-encrypted form.
            get;
            set;
        }

        #region Private Methods
        internal override uint GetDBTableID()
        {
            return 50;
        }

        internal override string GetObjectTableDesc()
        {
            return "Notification script table";
        }

        /// <summary>
        /// Nothing to load here: a notification script has no overridden settings.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
        }

        /// <summary>
        /// One method does both directions: bLoad true reads each property from parentNode, false
        /// writes it. Element names are the stored keys, so Arguments maps to "Args",
        /// InitialDirectory to "InitDir" and Username to "User".
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Name    = RASSerialize.Property(Name, bLoad, ref parentNode, "Name", true);
            Command = RASSerialize.Property(Command, bLoad, ref parentNode, "Command", true);
            Arguments = RASSerialize.Property(Arguments, bLoad, ref parentNode, "Args", true);
            InitialDirectory = RASSerialize.Property(InitialDirectory, bLoad, ref parentNode, "InitDir", true);
            Username = RASSerialize.Property(Username, bLoad, ref parentNode, "User", true);
            Password = RASSerialize.Property(Password, bLoad, ref parentNode, "Password", false);
        }

        /// <summary>
        /// The plain text goes into Password first. Its text and length then seed the buffer the
        /// session fills with the encrypted form. Password ends up holding whatever the session
        /// leaves in that buffer. The return value is EncryptString's result.
        /// </summary>
        internal bool SetPassword(SecureString NewPassword, IRemoteSettings session)
        {
            Password = ProcessHelpers.SecureStringToString(NewPassword);

            string strEncryptedPwd = Password;
            uint dwSize = Convert.ToUInt32(Password.Length);
            bool bEncrypted = session.EncryptString(Password, ref strEncryptedPwd, ref dwSize, true);
            Password = strEncryptedPwd;

            return bEncrypted;
        }
        #endregion
    }
}
