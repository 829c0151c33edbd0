using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Security;
using RASAdminEngine.Core.OutputModels;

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
        public static string SecureStringToString(this SecureString value)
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

        /// <summary>
        /// Resolves an account (name, UPN or SID://domain/account) through the farm's Active Directory: its SID, type and name.
        /// With addSIDPrefix the account is returned in the SID:// form.
        /// </summary>
        public static void TranslateAccount(IRemoteSettings session, ref UserType type, ref string account, ref string sid, bool addSIDPrefix = false, bool addComputerFilterFlag = false)
        {
            new AdminRuntimeProcessHelpers(session).TranslateAccount(ref type, ref account, ref sid, ADAttributeFlags.None, addComputerFilterFlag);
            if (addSIDPrefix)
                account = "SID://" + account;
        }

        /// <summary>
        /// SID of an account (or of the given SID).
        /// </summary>
        public static string TranslateAccountToSid(IRemoteSettings session, string account, string sid = "", bool addComputerFilterFlag = false)
        {
            UserType type = UserType.User;
            TranslateAccount(session, ref type, ref account, ref sid, false, addComputerFilterFlag);
            return sid;
        }

        /// <summary>
        /// SID of an account: a SID is kept as it is, a name is translated.
        /// </summary>
        public static string VerifySIDorConvertAccount(IRemoteSettings session, string account)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(account, @"^S-1-\d+(-\d+)+$", System.Text.RegularExpressions.RegexOptions.IgnoreCase) ? account : TranslateAccountToSid(session, account);
        }

        /// <summary>
        /// SIDs of the accounts (names or SIDs), comma-separated.
        /// </summary>
        public static void ConvertUsersToCsvSids(IRemoteSettings session, string[] users, ref string csvSids)
        {
            csvSids = string.Join(",", Array.ConvertAll(users, user => VerifySIDorConvertAccount(session, user)));
        }

        /// <summary>
        /// Resolves an administrator account: its type (user or group), name, SID and e-mail address.
        /// </summary>
        public static void TranslateAdminAccount(IRemoteSettings session, ref AdminType adminType, ref string name, ref string sid, ref string email)
        {
            UserType type = UserType.User;
            Dictionary<string, string> adData = new AdminRuntimeProcessHelpers(session).TranslateAccount(ref type, ref name, ref sid, ADAttributeFlags.Email);
            adminType = type == UserType.Group ? AdminType.Group : AdminType.User;
            email = adData.TryGetValue("mail", out string mail) ? mail : string.Empty;
        }

        /// <summary>
        /// Resolves a server's name to its addresses of the given IP version, comma-separated as the objects keep them (IPs).
        /// </summary>
        public static string resolveServerIPs(string server, IPVersion ipVersion)
        {
            var ips = new List<string>();
            resolveServerIPs(server, ipVersion, ref ips);
            return string.Join(",", ips);
        }

        /// <summary>
        /// Adds a server's addresses of the given IP version to the list; a name that does not resolve adds none.
        /// </summary>
        public static void resolveServerIPs(string server, IPVersion ipVersion, ref List<string> ips)
        {
            System.Net.IPAddress[] addresses;
            try
            {
                addresses = System.Net.Dns.GetHostAddresses(server);
            }
            catch (Exception ex) when (ex is System.Net.Sockets.SocketException || ex is ArgumentException)
            {
                return;
            }

            foreach (var address in addresses)
            {
                bool v4 = address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork;
                if ((v4 && ipVersion != IPVersion.Version6) || (!v4 && ipVersion != IPVersion.Version4))
                    ips.Add(address.ToString());
            }
        }

        /// <summary>
        /// Whether the text is an absolute http or https URL.
        /// </summary>
        public static bool CheckURLValid(string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out Uri uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// The IP version of a public gateway address "IP:port:SSL port" (an IPv6 address in brackets: "[IP]:port:SSL port").
        /// </summary>
        public static IPVersion GetIPVersion(string gatewayAddress)
        {
            return gatewayAddress.TrimStart().StartsWith("[") || gatewayAddress.Split(':').Length > 3 ? IPVersion.Version6 : IPVersion.Version4;
        }

        /// <summary>
        /// The IP of a public gateway address, or empty when it is not an address of that version.
        /// </summary>
        public static string GetGatewayIP(string gatewayAddress, IPVersion ipVersion)
        {
            string ip = GatewayAddressParts(gatewayAddress, ipVersion)[0];
            return System.Net.IPAddress.TryParse(ip, out var address) &&
                (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6) == (ipVersion == IPVersion.Version6) ? ip : string.Empty;
        }

        /// <summary>
        /// The port of a public gateway address, or empty when it has none.
        /// </summary>
        public static string GetGatewayPort(string gatewayAddress, IPVersion ipVersion)
        {
            return ValidPort(GatewayAddressParts(gatewayAddress, ipVersion)[1]);
        }

        /// <summary>
        /// The SSL port of a public gateway address (its last part), or empty when it has none.
        /// </summary>
        public static string GetGatewaySSLPort(string gatewayAddress)
        {
            return ValidPort(GatewayAddressParts(gatewayAddress, GetIPVersion(gatewayAddress))[2]);
        }

        private static string[] GatewayAddressParts(string gatewayAddress, IPVersion ipVersion)
        {
            string address = gatewayAddress.Trim(), ip = address;
            if (ipVersion == IPVersion.Version6 && address.StartsWith("["))
            {
                int close = address.IndexOf(']');
                ip = close < 0 ? address.Substring(1) : address.Substring(1, close - 1);
                address = close < 0 ? string.Empty : address.Substring(close + 1);
            }
            else
            {
                ip = address.Split(':')[0];
                address = address.Substring(ip.Length);
            }
            string[] ports = address.TrimStart(':').Split(':');
            return new[] { ip, ports[0], ports.Length == 2 ? ports[1] : string.Empty };
        }

        private static string ValidPort(string port)
        {
            return ushort.TryParse(port, out ushort value) && value != 0 ? port : string.Empty;
        }

        /// <summary>
        /// The OpenSSL cipher list of the "High" cipher strength for the lowest TLS version accepted.
        /// </summary>
        public static string GetHighCipherStr(AcceptedSSLVersion minSSLVersion)
        {
            switch (minSSLVersion)
            {
                case AcceptedSSLVersion.TLSv1_3:
                    return "TLS_AES_256_GCM_SHA384:TLS_CHACHA20_POLY1305_SHA256:TLS_AES_128_GCM_SHA256";
                case AcceptedSSLVersion.TLSv1_2:
                    return "ECDHE-ECDSA-AES256-GCM-SHA384:ECDHE-RSA-AES256-GCM-SHA384:ECDHE-ECDSA-CHACHA20-POLY1305:ECDHE-RSA-CHACHA20-POLY1305:ECDHE-ECDSA-AES128-GCM-SHA256:ECDHE-RSA-AES128-GCM-SHA256";
                default:
                    return "ALL:!aNULL:!ADH:!eNULL:!LOW:!EXP:!MEDIUM:!RC4:+HIGH";
            }
        }

        /// <summary>
        /// Splits the path an archive is to be saved to into its folder (ending with a separator) and file name.
        /// No path: the default folder and name; a folder: the default name in it; else a file with the given extension in a folder that exists.
        /// </summary>
        public static bool ValidateArchiveFilePath(string defaultDir, string defaultFilename, string path, ref string dir, ref string filename, ref string message, string extension)
        {
            if (string.IsNullOrEmpty(path))
            {
                dir = Environment.ExpandEnvironmentVariables(defaultDir);
                filename = defaultFilename;
                message = "No path given: the archive is saved as " + dir + filename;
                return true;
            }

            path = Environment.ExpandEnvironmentVariables(path);
            if (System.IO.Directory.Exists(path))
            {
                dir = path.TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
                filename = defaultFilename;
                return true;
            }

            string folder = System.IO.Path.GetDirectoryName(path);
            if (!path.EndsWith(extension, StringComparison.OrdinalIgnoreCase) || (!string.IsNullOrEmpty(folder) && !System.IO.Directory.Exists(folder)))
            {
                message = "The archive path must be an existing folder or a " + extension + " file in one: " + path;
                return false;
            }

            dir = string.IsNullOrEmpty(folder) ? string.Empty : folder + System.IO.Path.DirectorySeparatorChar;
            filename = System.IO.Path.GetFileName(path);
            return true;
        }
    }
}
