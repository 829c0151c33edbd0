namespace VDIInteropServer.Middleware.Adapters.Models
{
    internal class NetworkAdapter
    {

        internal uint IP { get; init; }


        internal byte[] MAC { get; init; }
    }
}
