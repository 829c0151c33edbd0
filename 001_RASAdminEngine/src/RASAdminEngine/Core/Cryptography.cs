/*
 * Wraps an IStringCODEC to turn encrypted byte arrays into plain strings, and SecureStrings into
 * encrypted byte arrays, with Base64 text as the form the codec reads and writes. DecryptString
 * Base64-encodes the bytes before handing them to the codec. EncryptString goes from SecureString
 * to plain string, through EncryptRawString, then decodes the codec's Base64 output back into
 * bytes paired with the length the codec reports.
 */
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using System;
using System.Security;

namespace RASAdminEngine.Core
{
    internal static class Cryptography
    {
        /// <summary>
        /// A null codec yields null rather than an exception. An empty array, or a codec that
        /// reports failure, throws RASOperationException, so a non-null return is what the codec
        /// wrote after a successful call.
        /// </summary>
        internal static string DecryptString(IStringCODEC stringCODEC, byte[] password, bool isTenantKey = false)
        {
            if (stringCODEC == null)
            {
                return null;
            }

            // password must not be null here, because Convert.ToBase64String throws
            // ArgumentNullException on null.
            string encPasswordStr = Convert.ToBase64String(password);
            string rawPasswdStr = string.Empty;

            if (password.Length == 0 || string.IsNullOrEmpty(encPasswordStr))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_MISSING_ENCRYPTED_STRING);
            }
            if (!stringCODEC.DecryptString(encPasswordStr, ref rawPasswdStr, isTenantKey))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_INTERNAL_DECRYPTION);
            }

            return rawPasswdStr;
        }

        internal static EncryptedBytes EncryptString(IStringCODEC stringCODEC, SecureString secureString)
        {
            string currentRawPasswordStr = ProcessHelpers.SecureStringToString(secureString);

            // Filled by the codec through the ref parameter and kept alongside the decoded bytes.
            uint encRawPasswordLen = 0;
            string newEncPasswordStr = EncryptRawString(stringCODEC, currentRawPasswordStr, ref encRawPasswordLen);

            // A null codec and a failed encryption both arrive here as null, giving a default
            // EncryptedBytes with null bytes and size 0.
            if (string.IsNullOrEmpty(newEncPasswordStr))
            {
                return new EncryptedBytes();
            }

            byte[] newEncPasswordBytes = Convert.FromBase64String(newEncPasswordStr);
            return new EncryptedBytes(newEncPasswordBytes, encRawPasswordLen);
        }

        /// <summary>
        /// Returns null instead of throwing, both when the codec is null and when it reports
        /// failure, so callers must check the result.
        /// </summary>
        internal static string EncryptRawString(IStringCODEC stringCODEC, string rawString, ref uint encStringLen, bool isTenantKey = false)
        {
            if (stringCODEC == null)
            {
                return null;
            }

            string encryptedString = "";
            if (!stringCODEC.EncryptString(rawString, ref encryptedString, ref encStringLen, false, isTenantKey))
            {
                return null;
            }

            return encryptedString;
        }

        internal struct EncryptedBytes
        {
            public readonly byte[] bytes;
            public readonly uint size;

            public EncryptedBytes(byte[] bytes, uint size)
            {
                this.bytes = bytes;
                this.size = size;
            }
        }

    }
}
