/*
 * Bit flags for where a certificate is used. They combine with OR; for example, Gateway | HALB is
 * 0x06. Bit 0x01 has no member.
 */
using System;

namespace RASAdminEngine.Core.OutputModels
{
    [Flags]
    public enum CertificateUsages : uint
    {
        None                 = 0x00000000,
        Gateway              = 0x00000002,
        HALB                 = 0x00000004,
        CBAPIServer          = 0x00000008,
        CBAPIDataEncryption  = 0x00000010,
    };
}
