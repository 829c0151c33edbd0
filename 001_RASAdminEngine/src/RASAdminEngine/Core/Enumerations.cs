/*
 * Defines the numeric codes shared with the native engine: languages, error and install flags, log
 * levels, default-object and link identifiers, and display or transport modes. Most members have
 * explicit values, so a uint from native code maps to a member by number rather than by position.
 * Several enums add alias names that reuse an existing value. For those, Enum.Parse accepts either
 * name, but ToString on the shared value may print either one.
 */
using System;

namespace RASAdminEngine.Core
{
    public enum LanguageType : uint
    {
        Default = 0x0,
        English = 0x1,
        German = 0x2,
        Japanese = 0x3,
        /// <summary>
        /// The sequence skips 0x4, so casting 4 to LanguageType gives an unnamed value for which
        /// Enum.IsDefined returns false.
        /// </summary>
        French = 0x5,
        Spanish = 0x6,
        Italian = 0x7,
        Portuguese = 0x8,
        ChineseSimplified = 0x9,
        ChineseTraditional = 0xA,
        Korean = 0xB,
        Dutch = 0xC
    }

    [Flags]
    public enum PSErrorCodes
    {
        StartModule = 0x10000001,
        SerializationFailed = 0x10000002
    }

    public enum MoveDirection : uint
    {
        Up = 0,
        Down
    }

    public enum ProvisioningType : uint
    {
        Template = 0,
        Standalone = 1
    }

    public enum PubResourceEnabledMode : uint
    {
        Disabled = 0,
        Enabled,
        /// <summary>
        /// Enabled and Maintenance take 1 and 2 by implicit counting from Disabled.
        /// </summary>
        Maintenance
    }

    public enum RASDefaultObject : uint
    {
       RDSDefaultSettings = 0x00000001C,
        GatewayDefaultSettings = 0x00000002A,
        ADIntegration = 0x00000032,
        FSLogixFeatures = 0x00000037,
        LBSettings = 0x000000039,
        AuthenticationSettings = 0x00000003b,
        ConnectionSettings = 0x00000003c,
        AllowedDevicesSettings = 0x00000003e,
        RDSessionMonitoring = 0x000000046,
        CPUOptimization = 0x00000004a,
        /// <summary>
        /// Members are not declared in numeric order: AutoPromotion (0x36) comes after
        /// CPUOptimization (0x4a). Enum.GetValues sorts by value, so iterating it gives a different
        /// order from the source.
        /// </summary>
        AutoPromotion = 0x000000036,
        MFA = 0x000000055,
        Mailbox = 0x00000005c,
        LetsEncrypt = 0x00000005e,
        URLRedirection = 0x000000062,
        AppPackage = 0x00000005b,
        TenantBroker = 0x00000002d,
        Scanning = 0x00000069,
        Printing = 0x0000006A,
        AVDFeatures = 0x000000044,
        AVDMultiSessionDefaultSettings = 0x000000047,
        AVDSingleSessionDefaultSettings = 0x000000048,
        ExcludeADGroups = 0x00000006F,
        AzureMarketplace = 0x00000070,
        TenantBrokerSettings = 0x000000031,
        TemplateVersion = 0x00000006e,
        ConnectionBrokerDefaultSettings = 0x000000073,
        ConnectionBrokerAPISettings = 0x000000074,

        // the AVD defaults as the sub-list processes name them
        AVDHostPool = AVDMultiSessionDefaultSettings,
        AVDUserSession = AVDSingleSessionDefaultSettings,
        /// <summary>
        /// AVDDefaultSettings and AVDHostPool both equal AVDMultiSessionDefaultSettings (0x47).
        /// They compare equal and cannot be told apart once stored as a number.
        /// </summary>
        AVDDefaultSettings = AVDMultiSessionDefaultSettings,
        AVDDefaultSessionSettings = AVDSingleSessionDefaultSettings
    }

    public enum RASLogLevel : uint
    {
        /// <summary>
        /// Starting at 3 gives Standard, Extended and Verbose the same numbers (3, 4, 5) as the
        /// InternalLogLevel members of the same names, so a cast between the two enums keeps the
        /// level. None sits at uint.MaxValue, above every real level.
        /// </summary>
        Standard = 3,
        Extended,
        Verbose,
        None = uint.MaxValue,
    }

    public enum InternalLogLevel : uint
    {
        Critical,
        Error,
        Warning,
        Standard,
        Extended,
        Verbose,
        None = uint.MaxValue,

        // the names the web service's logger uses
        MUSTHAVE = Critical,
        ERROR = Error,
        WARNING = Warning,
        INFO = Standard,
        VERBOSE = Verbose,
        EVENTLOG_WARNING_TYPE = Warning,
        EVENTLOG_INFORMATION_TYPE = Standard,
    }

    [Flags]
    public enum InstallFlags
    {
        None = 0x0,
        Install = 0x1,
        Uninstall = 0x2,
        Takeover = 0x4,
        InstalTSService = 0x8,
        /// <summary>
        /// No member uses 0x10. Values combine by OR; for example, Install | AddFWRules is 0x41.
        /// </summary>
        RebootConditionally = 0x20,
        AddFWRules = 0x40,
        InstallDesktopExp = 0x80,
        AllowRemoteConnections = 0x100,
        AddRDSUsers = 0x200,
        ApplyParallelsPowerPlan = 0x400
    }

    /// <summary>
    /// Flags of an update of a list object (Sett_SetListObjWithUninstall).
    /// </summary>
    [Flags]
    public enum UpdateDetailInfoFlags : uint
    {
        None = 0x0,
        MarkForDelete = 0x20000000
    }

    public enum OptimizationServerObjType : uint
    {
        RDSHost = 1,
        VDIHostPool = 15,
        AVDHostPool = 88,
        RDSTemplate = 101,
        VDITemplate = 102,
        AVDTemplate = 89,
        // the names the web service's image optimization controllers bind
        RDSHostImageOptimization = RDSHost, Template = RDSTemplate, VDIServer = VDIHostPool, HostPoolAVD = AVDHostPool
    }

    internal enum RASLinksObject : int
    {
        IDProviderToTheme = 82,
        ThemeToMFA = 96,
        ThemeToImage = 106,
        __Links__ = 0
    }

    [Flags]
    public enum LimitClipboardToTextOnlyMode : uint
    {
        NoLimit = 0,
        ClientToServer,
        ServerToClient,
        /// <summary>
        /// BothDirections is 3, which equals ClientToServer | ServerToClient. HasFlag on it is
        /// therefore true for either single direction, and NoLimit (0) matches nothing.
        /// </summary>
        BothDirections
    }

    public enum PrnNameFormat : uint
    {
        PrnFormat_PRN_CMP_SES = 0,
        PrnFormat_SES_CMP_PRN = 1,
        PrnFormat_PRN_REDSES = 2
    }

    public enum ManageRDPTransportProtocol : uint
    {
        Disabled = 0,
        BothUDPTCP = 1,
        OnlyTCP = 2,
        EitherUDPTCP = 3
    }
}
