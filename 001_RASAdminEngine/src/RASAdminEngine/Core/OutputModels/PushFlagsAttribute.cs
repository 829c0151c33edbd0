/*
 * Two independent 32-bit flag sets whose bits each name a settings section; a value combines
 * sections with OR.
 */
using System;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Top-level sections such as Session, Display, LocalRes and Experience sit beside their
    /// sub-section bits. For example, Display is 0x40, next to DispSets 0x80, DispPubApps 0x100 and
    /// DispDesktop 0x200, and each is a separate bit.
    /// </summary>
    [Flags]
    internal enum PushFlag1Attribute : uint
    {
        None                 = 0x00000000,
        Criteria             = 0x00000001,
        Session              = 0x00000002,
        Connection           = 0x00000004,
        ConnPri              = 0x00000008,
        ConnSec              = 0x00000010,
        ConnAdv              = 0x00000020,
        Display              = 0x00000040,
        DispSets             = 0x00000080,
        DispPubApps          = 0x00000100,
        DispDesktop          = 0x00000200,
        Printing             = 0x00000400,
        Scanning             = 0x00000800,
        RemoteAudio          = 0x00001000,
        Keyboard             = 0x00002000,
        LocalRes             = 0x00004000,
        LclResClipbrd        = 0x00008000,
        LclResDisks          = 0x00010000,
        LclResDevices        = 0x00020000,
        LclResPorts          = 0x00040000,
        LclResSmrtCrd        = 0x00080000,
        LclResFlTrans        = 0x00100000,
        Experience           = 0x00200000,
        ExpPerf              = 0x00400000,
        ExpComp              = 0x00800000,
        Network              = 0x01000000,
        Auth                 = 0x02000000,
        Advanced             = 0x04000000,
        ConnReconnect        = 0x08000000,
        CompName             = 0x10000000,
        DispMultiMon         = 0x20000000,
        DispBrowser          = 0x40000000,
        /// <summary>
        /// LclResTouch takes bit 31, 0x80000000, which fits only because the enum's base type is
        /// uint.
        /// </summary>
        LclResTouch          = 0x80000000,
    };

    /// <summary>
    /// This is a separate 32-bit set, so its bits overlap PushFlag1Attribute numerically. A value
    /// must be tested against the set it came from; for example, 0x10 is ClntOpts here but ConnSec
    /// in the first set.
    /// </summary>
    [Flags]
    internal enum PushFlag2Attribute : uint
    {
        None                 = 0x00000000,
        CtrlSetts            = 0x00000001,
        CtrlSettsConn        = 0x00000002,
        CtrlSettsPwd         = 0x00000004,
        CtrlSettsImpExp      = 0x00000008,
        ClntOpts             = 0x00000010,
        ClntOptsConn         = 0x00000020,
        ClntOptsUpdate       = 0x00000040,
        ClntOptsPcKeyboard   = 0x00000080,
        ClntOptsSSO          = 0x00000100,
        ClntOptsAdv          = 0x00000200,
        ClntOptsAdvGlobal    = 0x00000400,
        ClntOptsAdvPrinting  = 0x00000800,
        ClientOptsAdvWinClt  = 0x00001000,
        ClntOptsAdvLanguage  = 0x00002000,
        /// <summary>
        /// RedirSettings shares 0x2000 with ClntOptsAdvLanguage, so a test for either name is true
        /// whenever that bit is set.
        /// </summary>
        RedirSettings        = 0x00002000,  //Deprecated - Redirection settings won't be used!
        /// <summary>
        /// Bit 0x4000 has no member; the sequence jumps from 0x2000 to 0x8000.
        /// </summary>
        ConnPrelaunch        = 0x00008000,
        MFAAuth              = 0x00010000,
        ClntOptsRemoteFXUSBRedir = 0x00020000,
        WebAuth              = 0x00040000,
        LocalResVideoDevices = 0x00080000,
        ClientOptsAppearance = 0x00100000,
        ClientOptsLogging    = 0x00200000,
        ConnVPN              = 0x00400000,
        AvdMmrPlugin         = 0x00800000,
        ClientOptsTelemetry  = 0x1000000,
        ClntOptsMacOSKeyboardMapping = 0x2000000,
        LocalResWebAuthn = 0x4000000,
        LocalResLocation = 0x8000000,
    };
}
