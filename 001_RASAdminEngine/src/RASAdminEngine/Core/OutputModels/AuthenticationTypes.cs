/*
 * Bit flags for authentication methods that can be combined. UsernamePasswordOrSmartCard is 0x01 |
 * 0x02 = 0x03.
 */
using System;

namespace RASAdminEngine.Core.OutputModels
{
    [Flags]
    public enum AuthenticationTypes : uint
    {
        UsernamePassword = 0x01,
        SmartCard = 0x02,
        Web = 0x04,
        WebCredentials = 0x08,
        UsernamePasswordOrSmartCard = UsernamePassword | SmartCard,
    };
}
