/*
 * Internal bit-flag enum with one member, MarkForDeletion, set at bit 29 (0x20000000).
 */
using System;

namespace RASAdminEngine.Core
{
    [Flags]
    internal enum DBObjFlags
    {
        MarkForDeletion = 0x20000000
    }
}
