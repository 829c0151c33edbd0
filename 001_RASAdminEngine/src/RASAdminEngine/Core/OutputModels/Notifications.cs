/*
 * Notification codes pack several fields into one 32-bit value. The masks select a threshold byte,
 * a recipient nibble and a category, and each NotificationType combines them.
 */
using System;

namespace RASAdminEngine.Core.OutputModels
{
    //Implementation for notifications on performance events
    internal enum Mask : uint
    {
        /// <summary>
        /// Category covers bits 12–19, Recipient covers bits 20–23 and Threshold covers bits 24–31;
        /// the low 12 bits lie outside every mask.
        /// </summary>
        Category  = 0x000FF000,
        Recipient = 0x00F00000,
        Threshold = 0xFF000000
    }

    /// <summary>
    /// Categories are sequential codes, not single bits: CPU | Memory gives 0x3000, which equals
    /// RDSH, so compare values after masking.
    /// </summary>
    [Flags]
    internal enum NotificationCategory : uint
    {
        None            = 0x00000000,
        CPU             = 0x00001000,
        Memory          = 0x00002000,
        RDSH            = 0x00003000,
        Agent           = 0x00004000,
        VDI             = 0x00005000,
        PubItem         = 0x00006000,
        License         = 0x00007000,
        Authentication  = 0x00008000,
        Gateway         = 0x00009000,
        Disk            = 0x0000A000,
        Tenant          = 0x0000B000,
        Connection      = 0x0000C000,
        UserProfile     = 0x0000D000,
        AVD             = 0x0000E000,
    }

    public enum NotificationType : uint
    {
        Unknown = 0,
        /// <summary>
        /// For example, 0x01101000 masks to threshold 0x01, recipient 0x1 and category CPU.
        /// </summary>
        CPUEvent = 0x01101000,
        MemoryEvent = 0x01102000,
        RDSHConnectedSessionEvent = 0x01103001,
        RDSHDisconnectedSessionEvent = 0x01103002,
        RDSHConnectedSessionEventPerc = 0x02103003,
        RDSHDisconnectedSessionEventPerc = 0x02103004,
        AVDActiveSessionsUtilization = 0x0210E001,
        AVDDisconnectedSessionsUtilization = 0x0210E002,

        TunneledSess = 0x01109001,
        FailedTunneledSess = 0x0910C001,
        FailedTunneledSessTenantBroker    = 0x0910C002,

        Agent = 0x00004000,
        License = 0x00007000,
        Authentication = 0x00008000,
        PubItem = 0x00006000,
        Template = 0x00005000,
        VDI = 0x00005000,
        Tenant = 0x0000B000,
    }
}
