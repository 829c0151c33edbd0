/*
 * Caps on how many network adapters are reported, and the byte length of one MAC.
 */
namespace VDIInteropServer.Middleware.Adapters.Constants;

internal static class Limits
{
    internal const int c_MaxAdapterCount = 3;
    internal const int c_MACOctetCount = 6;
}
