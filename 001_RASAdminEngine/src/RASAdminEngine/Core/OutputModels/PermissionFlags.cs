/*
 * Permission bits that combine with OR; for example, View | Modify is 0x03. None (0) has no bits
 * set.
 */
using System;

namespace RASAdminEngine.Core.OutputModels
{
    [Flags]
    public enum PermissionFlags : uint
    {
        None = 0x00000000,
        View = 0x00000001,
        Modify = 0x00000002,
        ManageSessions = 0x00000004,
        Add = 0x00000008,
        Delete = 0x00000010,
        Control = 0x00000020
    }
}
