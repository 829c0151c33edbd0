/*
 * Numeric command codes for sessions, processes and templates, together with SSL and certificate
 * options. The same command name has different codes in different enums. For example, LogOff is
 * 0x12C for RDS sessions, 2 for VDI sessions and 0x40 for admin sessions. Because of this, a value
 * must always be cast through the enum that matches its target.
 */
using System;

namespace RASAdminEngine.Core
{
    //
    // RDS enums and flags
    //

    public enum SettingsFlags : int
    {
        All = 0,//-V1016
        Global = 1,//-V1016
        Farm = 2
    }

    //
    // Session enums and flags
    //

    //
    // RAS enums and flags
    //

    public enum RASAdminSessionProcessCmd : uint
    {
        LogOff = 0x00000040,
    }

    //
    // Generic cmds
    //

    public enum RDSSessionCmd : uint
    {        
        LogOff = 0x00000012C,
        SendMsg = 0x00000012D,
        Disconnect = 0x00000012E
    }

    public enum VDISessionCmd : uint
    {        
        SendMsg = 0x000000001,
        LogOff = 0x000000002,
        Disconnect = 0x000000003,
    }

    //
    // Process cmds
    //

    public enum RDSProcessCmd : uint
    {        
        Kill = 0x00000133
    }
    public enum VDIProcessCmd : uint
    {        
        Kill = 0x00000004
    }

    public enum VDITemplateCmd : uint
    {
        /// <summary>
        /// 001 and 002 are plain decimal literals equal to 1 and 2, because C# has no octal
        /// literals.
        /// </summary>
        EnterMaintenance = 001,
        ExitMaintenance = 002,
        RecreateGuests = 0x00000003,
        CreateGuests = 0x00000004
    }

    public enum VDIPerformAction : uint
    {
        DoNothing = 0,
        Disable = 1
    }

    public enum AcceptedSSLVersions : uint
    {
        SSLv2   = 0,
        SSLv3   = 1,
        TLSv1   = 2,
        TLSv1_1 = 3,
        TLSv1_2 = 4
    }

    public enum CertificateStatus : uint
    {
        SelfSigned = 0,
        Request = 1,
        Imported = 2
    }

    /// <summary>
    /// The values are single bits, so Gateway | HALB gives 6 and means both usages. None is 0.
    /// </summary>
    [Flags]
    public enum CertificateUsage : uint
    {
        None = 0x00000000,
        Gateway = 0x00000002,
        HALB = 0x00000004
    }
}
