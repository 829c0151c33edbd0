/*
 * VDI guest protocols, where only RDP is defined, with code 0.
 */
#pragma warning disable 1591

namespace RASAdminEngine.Core
{
    public enum VDIGuestProtocol : uint
    {
        RDP = 0
    }
}
