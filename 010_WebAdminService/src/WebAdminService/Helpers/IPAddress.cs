/*
 * Decides whether an HTTP connection comes from the same machine, and supplies a native module
 * code that reports WebAdmin.
 */
using Microsoft.AspNetCore.Http;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using System.Net;

namespace WebAdminService.Helpers
{
    public static class IPAddress
    {
        public static bool IsLocalhostConnection(ConnectionInfo connection)
        {
            // A null connection is an error rather than a false result, while a missing remote
            // address yields false.
            if (connection == null)
                throw new RASOperationException(ErrorCode.GenericFailToGetProperty, ResourceName.WebAdmin_Error_NullRemoteAddress);

            var remoteAddressPortion = connection.RemoteIpAddress?.ToString();

            if (string.IsNullOrEmpty(remoteAddressPortion))
                return false;

            // Only these exact IPv4 and IPv6 loopback strings match here.
            if (remoteAddressPortion == "127.0.0.1" || remoteAddressPortion == "::1")
                return true;

            if (remoteAddressPortion == connection.LocalIpAddress?.ToString())
                return true;

            return false;
        }
    }

    /// <summary>
    /// Implementation of INativeModule.
    /// </summary>
    internal class NativeModule : INativeModule
    {
        /// <summary>
        /// Gets the module code.
        /// </summary>
        /// <returns>Native Module code.</returns>
        public NativeModuleCode GetModuleCode()
        {
            return NativeModuleCode.WebAdmin;
        }
    }
}
