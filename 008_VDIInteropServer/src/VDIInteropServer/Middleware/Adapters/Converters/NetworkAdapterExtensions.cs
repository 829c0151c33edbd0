/*
 * Tests whether an adapter carries an address, with 0 meaning no IP and an empty array meaning no
 * MAC. Neither value can come from IntegerIPAddress or MACAddress.
 */
using VDIInteropServer.Models;

namespace VDIInteropServer.Middleware.Adapters.Converters
{
    internal static class NetworkAdapterExtensions
    {

        internal static bool HasIP(this NetworkAdapter networkAdapter)
        {
            if (networkAdapter.IP == 0)
            {
                return false;
            }
            return true;
        }


        internal static bool HasMAC(this NetworkAdapter networkAdapter)
        {
            // MAC must be non-null here, because its Length is read directly.
            if (networkAdapter.MAC.Length == 0)
            {
                return false;
            }
            return true;
        }
    }
}
