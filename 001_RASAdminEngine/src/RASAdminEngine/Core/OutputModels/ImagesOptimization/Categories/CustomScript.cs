/*
 * Holds the custom script settings of an image optimization profile and moves them between the
 * object and a "CustomScript" XML element. SetPassword replaces the stored password with an
 * encrypted form produced by the session.
 */
using System.Xml;
using System.Security;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    public class CustomScript : RASBaseGenericObj
    {
        public string Arguments { get; internal set; }
        public string Command { get; internal set; }
        public string InitDir { get; internal set; }
        internal string Password { get; set; }
        public string User { get; internal set; }
        internal string Name { get; set; }

        internal override string GetObjectTableDesc()
        {
            return "Image Optmization - Custom Script";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            XmlNode customScriptNode = parentNode.SelectSingleNode("CustomScript");
            // Without a CustomScript child nothing is read or written, and every property keeps
            // its current value.
            if (null == customScriptNode)
                return;

            Arguments = RASSerialize.Property(Arguments, bLoad, ref customScriptNode, "Args");
            Command = RASSerialize.Property(Command, bLoad, ref customScriptNode, "Command");
            InitDir = RASSerialize.Property(InitDir, bLoad, ref customScriptNode, "InitDir");
            Password = RASSerialize.Property(Password, bLoad, ref customScriptNode, "Password");
            User = RASSerialize.Property(User, bLoad, ref customScriptNode, "User");
            Name = RASSerialize.Property(Name, bLoad, ref customScriptNode, "Name");
        }

        /// <summary>
        /// Password first receives the plain text and is then overwritten with the cipher text even
        /// if EncryptString returns false, so callers must check the result. The cast throws
        /// InvalidCastException when the session does not implement IStringCODEC.
        /// </summary>
        internal bool SetPassword(IRemoteSettings session, SecureString NewPassword)
        {
            Password = ProcessHelpers.SecureStringToString(NewPassword);
            string cypheredPassword = Password;
            uint decryptedPasswordLen = (uint)Password.Length;
            bool result = ((IStringCODEC)session).EncryptString(Password, ref cypheredPassword, ref decryptedPasswordLen, true, false);
            Password = cypheredPassword;
            return result;
        }
    }
}
