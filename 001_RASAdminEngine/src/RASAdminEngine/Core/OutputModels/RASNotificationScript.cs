/*
 * Describes a script that a notification can run: its name, command, arguments, starting directory
 * and the account to run it under. Serialize maps each of these to an XML element. SetPassword
 * turns a SecureString into text, asks the session to encrypt it, and stores the result in the
 * internal Password property that Serialize writes. Comparison and hashing include every field,
 * including the password.
 */
using RASAdminEngine.Core.Process;
using System;
using System.Security;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class RASNotificationScript : RASBaseObjWithId, IComparable<RASNotificationScript>
    {
        public string Name { get { return m_Name; } internal set { m_Name = value; } }
        public new uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }
        public string Command { get; internal set; }
        public string Arguments { get; internal set; }
        public string InitialDirectory { get; internal set; }
        public string Username { get; internal set; }
        /// <summary>
        /// Internal, so the stored password text is not exposed outside the assembly. After
        /// SetPassword it holds whatever EncryptString returned in encryptedStr.
        /// </summary>
        internal string Password { get; set; }

        internal override uint GetDBTableID()
        {
            return 50;
        }

        internal override string GetObjectTableDesc()
        {
            return "Notification script table";
        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {

        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "Name");
            Command = RASSerialize.Property(Command, bLoad, ref parentNode, "Command");
            Arguments = RASSerialize.Property(Arguments, bLoad, ref parentNode, "Args");
            InitialDirectory = RASSerialize.Property(InitialDirectory, bLoad, ref parentNode, "InitDir");
            Username = RASSerialize.Property(Username, bLoad, ref parentNode, "User");
            Password = RASSerialize.Property(Password, bLoad, ref parentNode, "Password", false);
        }

        /// <summary>
        /// Passes the plain text, its length as the size, and true to EncryptString, with both the
        /// output string and the size passed by ref. The returned flag goes straight back to the
        /// caller.
        /// </summary>
        internal bool SetPassword(SecureString NewPassword, IRemoteSettings session)
        {
            Password = NewPassword.SecureStringToString();
            var encryptedStr = Password;
            var hextoStrSize = (uint)Password.Length;
            var ok = session.EncryptString(Password, ref encryptedStr, ref hextoStrSize, true);
            Password = encryptedStr;
            return ok;
        }

        protected override int CompareToValues(RASBaseObjWithId other)
        {
            if (!(other is RASNotificationScript))
                return CompareTypes(other);
            var o = other as RASNotificationScript;
            

            //null protection
            Name = Name ?? "";
            // These assignments turn this object's own null fields into empty strings as a side
            // effect; the other object's fields are left as they are.
            Command = Command ?? "";
            Arguments = Arguments ?? "";
            InitialDirectory = InitialDirectory ?? "";
            Username = Username ?? "";
            Password = Password ?? "";

            return base.CompareToValues(other) | Name.CompareTo(o.Name) | Command.CompareTo(o.Command) | Arguments.CompareTo(o.Arguments)
                | InitialDirectory.CompareTo(o.InitialDirectory) | Username.CompareTo(o.Username) | Password.CompareTo(o.Password);
        }

        public override int GetHashCode()
        {
            // Turns null fields into empty strings on this object before hashing, so a null value
            // and an empty value hash alike.
            Name = Name ?? "";
            Command = Command ?? "";
            Arguments = Arguments ?? "";
            InitialDirectory = InitialDirectory ?? "";
            Username = Username ?? "";
            Password = Password ?? "";

            return base.GetHashCode()^Name.GetHashCode()^Command.GetHashCode()^Arguments.GetHashCode()^InitialDirectory.GetHashCode()^Username.GetHashCode()^Password.GetHashCode();
        }

        public int CompareTo(RASNotificationScript other)
        {
            return CompareToValues(other);
        }
    }
}
