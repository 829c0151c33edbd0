using System;
using System.Runtime.InteropServices;
using System.Security;

namespace RASAdminEngine.Core.Process
{
    /// <summary>
    /// Conversions shared by the processes and the output models.
    /// </summary>
    public static class ProcessHelpers
    {
        /// <summary>
        /// Returns the plain text of a secure string (null stays null).
        /// </summary>
        public static string SecureStringToString(SecureString value)
        {
            if (value == null)
                return null;

            IntPtr ptr = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                return Marshal.PtrToStringUni(ptr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }

        /// <summary>
        /// Returns a read-only secure string holding the given text (null stays null).
        /// </summary>
        public static SecureString StringToSecureString(string value)
        {
            if (value == null)
                return null;

            var secure = new SecureString();
            foreach (char c in value)
                secure.AppendChar(c);
            secure.MakeReadOnly();
            return secure;
        }

        /// <summary>
        /// Writes an error of the engine to the native log.
        /// </summary>
        public static void WriteNativeError(IRemoteSettings session, PSErrorCodes errorCode, string message)
        {
            session?.WriteNativeLog(1, (uint)errorCode, message);
        }

        /// <summary>
        /// Local time of a Unix time stamp (seconds since 1970-01-01 UTC), as the farm stores times.
        /// </summary>
        public static DateTime LocalDateTimeFromUnixTime(long unixTime)
        {
            return DateTimeOffset.FromUnixTimeSeconds(unixTime).LocalDateTime;
        }

        /// <summary>
        /// Unix time stamp (seconds since 1970-01-01 UTC) of a local time.
        /// </summary>
        public static long LocalDateTimeToUnixTime(DateTime localTime)
        {
            return new DateTimeOffset(localTime.Kind == DateTimeKind.Utc ? localTime : DateTime.SpecifyKind(localTime, DateTimeKind.Local)).ToUnixTimeSeconds();
        }
    }
}
