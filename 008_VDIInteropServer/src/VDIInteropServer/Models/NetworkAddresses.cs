/*
 * Holds the addresses of all of a guest's adapters, with the IPs as integers and the MACs in a
 * two-dimensional byte array.
 */
namespace VDIInteropServer.Models
{
    internal class NetworkAddresses
    {
        
        internal uint[] IPArray { get; init; }


        internal byte[,] MACArray { get; init; }
    }
}
