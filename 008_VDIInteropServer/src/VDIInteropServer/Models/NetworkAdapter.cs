/*
 * Holds one adapter's IPv4 address as an integer and its MAC bytes, where 0 and an empty array
 * mean absent.
 */
namespace VDIInteropServer.Models
{
    internal class NetworkAdapter
    {

        internal uint IP { get; init; }


        internal byte[] MAC { get; init; }
    }
}
