/*
 * Holds a password as encrypted bytes together with a buffer size. SetPassword encrypts through
 * Cryptography with a caller-supplied codec, and GetPasswordReturnNull decrypts it. Persistence
 * goes through the four-argument Serialize, where the owning object supplies the element names.
 * The two-argument override is not supported and throws.
 */
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    [RASGenerate]
    public class SecurePasswordKey : RASBaseGenericObj
    {
        internal byte[] Password { get; set; }
        internal uint PWBuffSize { get; set; }

        internal override string GetObjectTableDesc()
        {
            return "Secure Password Key";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            throw new NotImplementedException();
        }

        internal void Serialize(bool bLoad, ref XmlNode parentNode, string passwordXMLName, string pwBuffSizeXMLName)
        {
            // On save, an empty Password writes neither element. Password must be non-null here,
            // since its Length is read.
            if (!bLoad)
            {
                if (Password.Length != 0)
                {
                    Password = RASSerialize.Property(Password, bLoad, ref parentNode, passwordXMLName, true);
                    PWBuffSize = RASSerialize.Property(PWBuffSize, bLoad, ref parentNode, pwBuffSizeXMLName, true);
                }
            }
            else
            {
                // A SerializationException while reading resets to an empty password of size 0. A
                // later save then writes nothing.
                try
                {
                    Password = RASSerialize.Property(Password, bLoad, ref parentNode, passwordXMLName, true);
                    PWBuffSize = RASSerialize.Property(PWBuffSize, bLoad, ref parentNode, pwBuffSizeXMLName, true);
                }
                catch (System.Runtime.Serialization.SerializationException)
                {
                    Password = new byte[0];
                    PWBuffSize = 0;
                }
            }
        }

        /// <summary>
        /// Stores the encrypted result even when its size is 0, but reports false in that case.
        /// </summary>
        internal bool SetPassword(IStringCODEC stringCODEC, System.Security.SecureString password)
        {
            var encPass = Cryptography.EncryptString(stringCODEC, password);
            Password = encPass.bytes;
            PWBuffSize = encPass.size;
            return encPass.size != 0;
        }
        private string GetPassword(IStringCODEC stringCODEC)
        {
            return Cryptography.DecryptString(stringCODEC, Password);
        }
        /// <summary>
        /// Any decryption failure, including a missing or corrupt Password, is turned into null
        /// instead of an exception.
        /// </summary>
        internal string GetPasswordReturnNull(IStringCODEC stringCODEC)
        {
            try
            {
                return GetPassword(stringCODEC);
            }
            catch
            {
                return null;
            }
        }
    }
}
