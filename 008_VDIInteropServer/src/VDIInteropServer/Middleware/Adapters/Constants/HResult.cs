/*
 * HRESULT codes S_OK and S_FALSE, both success values for COM callers.
 */
namespace VDIInteropServer.Middleware.Adapters.Constants;

internal static class HResult
{
    internal const int S_OK = 0x0;
    internal const int S_FALSE = 0x1;
}
