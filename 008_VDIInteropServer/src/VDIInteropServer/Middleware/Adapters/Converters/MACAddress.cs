/*
 * Parses a MAC string into exactly six bytes and rejects other lengths and the all-zero address
 * with an InteropException.
 */
namespace VDIInteropServer.Middleware.Adapters.Converters
{
    
    using System.Net.NetworkInformation;

    
    internal static class MACAddress
    {

        internal static byte[] Parse(string macString)
        {
            // PhysicalAddress.Parse accepts addresses of other lengths as well, which is why the
            // octet count is checked next; a malformed string throws from Parse itself.
            byte[] macBytes = PhysicalAddress.Parse(macString).GetAddressBytes();
            if (macBytes.Length != OCTET_COUNT)
            {
                throw new InteropException($"MAC address \"{macString}\" has {macBytes.Length} rather than {OCTET_COUNT} octets");
            }
            if (IsEmptyMAC(macBytes))
            {
                throw new InteropException($"MAC address \"{macString}\" has all {OCTET_COUNT} octets set to zero");
            }
            return macBytes;
        }


        /// <summary>
        /// Returns at the first non-zero octet, so only six zero bytes count as empty.
        /// </summary>
        private static bool IsEmptyMAC(byte[] macBytes)
        {
            foreach (byte octet in macBytes)
            {
                if (octet != 0)
                {
                    return false;
                }
            }
            return true;
        }


        private const int OCTET_COUNT = 6;
    }
}
