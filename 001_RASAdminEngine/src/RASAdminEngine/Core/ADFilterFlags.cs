/*
 * Bit flags choosing which directory object kinds to include; each member is one bit, so Users |
 * Computers equals 5.
 */
using System;

namespace RASAdminEngine.Core
{
    [Flags]
    public enum ADFilterFlags : int
    {
        None = 0,
        Users = 1 << 0,
        Groups = 1 << 1,
        Computers = 1 << 2,
        Builtin = 1 << 3,
        Containers = 1 << 4,
        LostAndFound = 1 << 5,
        Domain = 1 << 6,
        TrustedDomain = 1 << 7,
        OrganizationalUnit = 1 << 8,
        Servers = 1 << 9,
        BuiltinSecurityPrincipals = 1 << 10
    }
}
