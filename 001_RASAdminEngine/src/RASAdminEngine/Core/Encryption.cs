using System.Security.Cryptography;

namespace RASAdminEngine.Core
{
    /// <summary>
    /// Random secrets of the engine (session authentication tokens).
    /// </summary>
    internal static class Encryption
    {
        private const string TokenChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        /// <summary>
        /// A cryptographically random string of 512 letters and digits.
        /// </summary>
        internal static string GenerateRandomString512()
        {
            return RandomNumberGenerator.GetString(TokenChars, 512);
        }
    }
}
