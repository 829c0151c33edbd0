/*
 * Bit flags naming directory attributes to read or return; each member is a single bit, so a set
 * is built with bitwise OR, for example Name | Email is 64 | 256 = 320.
 */
using System;

namespace RASAdminEngine.Core
{
    [Flags]
    public enum ADAttributeFlags : int
    {
        None = 0,
        Class = 1 << 0,
        Category = 1 << 1,
        CommonName = 1 << 2, //(cn)
        CanonicalName = 1 << 3,
        Description = 1 << 4,
        DistinguishedName = 1 << 5,
        Name = 1 << 6,
        ObjectSID = 1 << 7,
        Email = 1 << 8,
        PhoneMobile = 1 << 9,
        LastLogon = 1 << 10,
        Disabled = 1 << 11,
        ExpirePassword = 1 << 12,
        UserPrincipalName = 1 << 13,

        /// <summary>
        /// Bits 14 and 15 are not assigned; the host-related values start at 1 &lt;&lt; 16.
        /// </summary>
        DNSHostName = 1 << 16,
        OperatingSystem = 1 << 17,
        MACAddress = 1 << 18,
        ObjectGUID = 1 << 19,

        SAMAccountName = 1 << 20,
        SAMAccountType = 1 << 21,
        MSDSPrincipalName = 1 << 22
    }
}
