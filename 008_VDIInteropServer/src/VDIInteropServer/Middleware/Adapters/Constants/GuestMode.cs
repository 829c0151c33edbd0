/*
 * Maps the backend guest mode to numeric codes: 1 for instance, 2 for template, and 0 for anything
 * else.
 */
using Backend = VDIBackend;

namespace VDIInteropServer.Middleware.Adapters.Constants;

internal static class GuestMode
{
    private const uint c_Unknown = 0x0;
    private const uint c_Instance = 0x1;
    private const uint c_Template = 0x2;

    internal static uint Convert(this Backend.Constants.GuestMode mode)
    {
        return mode switch
        {
            Backend.Constants.GuestMode.Instance => c_Instance,
            Backend.Constants.GuestMode.Template => c_Template,
            _ => c_Unknown
        };
    }
}
