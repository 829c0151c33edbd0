/*
 * Turns a dotted IPv4 string into a non-zero 32-bit integer and rejects IPv6 and the all-zero
 * address with an InteropException.
 */
namespace VDIInteropServer.Middleware.Adapters.Converters
{

    using System.Net;
    using static System.BitConverter;


    internal static class IntegerIPAddress
    {

        internal static uint Parse(string ipString)
        {
            IPAddress ipAddress = IPAddress.Parse(ipString);
            if (ipAddress.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
            {
                throw new InteropException($"IP address \"{ipString}\" family is not IPv4");
            }
            uint ipInteger = ConvertNetworkBytes(ipAddress);
            // Zero is rejected because NetworkAdapterExtensions.HasIP treats an IP of 0 as "no
            // address".
            if (ipInteger == 0)
            {
                throw new InteropException($"IP address \"{ipString}\" bits are all zero");
            }
            return ipInteger;
        }


        private static uint ConvertNetworkBytes(IPAddress ipAddress)
        {
            byte[] ipBytes = ipAddress.GetAddressBytes();
            return ToUInt32(ipBytes);
        }
    }
}
