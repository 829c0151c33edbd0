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
        /// A cryptographically random string of letters and digits holding 512 bits (86 characters: a logon's AuthToken has at most 255).
        /// </summary>
        internal static string GenerateRandomString512()
        {
            return RandomNumberGenerator.GetString(TokenChars, 86);
        }
    }
}
