namespace VDIInteropServer.Middleware.Adapters.Models
{
    internal class NetworkAddresses
    {
        
        internal uint[] IPArray { get; init; }


        internal byte[,] MACArray { get; init; }
    }
}
