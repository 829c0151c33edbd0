namespace RASAdminEngine.Core
{
    /// <summary>
    /// Contains all Agent states 
    /// </summary>
    public enum AgentState : uint
    {
        /// <summary>
        /// AutoUpgradeLimitReached
        /// </summary>
        AutoUpgradeLimitReached = 0xFFFFFFF8,
        /// <summary>
        /// AutoUpgradeFailed
        /// </summary>
        AutoUpgradeFailed = 0xFFFFFFF9,
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0xFFFFFFFA,
        /// <summary>
        /// NeedsUpdate
        /// </summary>
        NeedsUpdate = 0xFFFFFFFB,
        /// <summary>
        /// NotVerified
        /// </summary>
        NotVerified = 0xFFFFFFFC,
        /// <summary>
        /// ServerDeleted
        /// </summary>
        ServerDeleted = 0xFFFFFFFD,
        /// <summary>
        /// DisabledFromSettings
        /// </summary>
        DisabledFromSettings = 0xFFFFFFFE,
        /// <summary>
        /// Disconnected
        /// </summary>
        Disconnected = 0xFFFFFFFF,

        /// <summary>
        /// OK
        /// </summary>
        OK = 0,
        /// <summary>
        /// EnumSessionsFailed
        /// </summary>
        EnumSessionsFailed = 1,
        /// <summary>
        /// RDSRoleDisabled
        /// </summary>
        RDSRoleDisabled = 2,
        /// <summary>
        /// MaxNonCompletedSessions
        /// </summary>
        MaxNonCompletedSessions = 3,
        /// <summary>
        /// RASScheduleInProgress
        /// </summary>
        RASScheduleInProgress = 4,
        /// <summary>
        /// ConnectionFailed
        /// </summary>
        ConnectionFailed = 5,
        /// <summary>
        /// InvalidCredentials
        /// </summary>
        InvalidCredentials = 6,
        /// <summary>
        /// NeedsSysprep
        /// </summary>
        NeedsSysprep = 7,
        /// <summary>
        /// SysPrepInProgress
        /// </summary>
        SysPrepInProgress = 8,
        /// <summary>
        /// CloningFailed
        /// </summary>
        CloningFailed = 9,
        /// <summary>
        /// Synchronising
        /// </summary>
        Synchronising = 10,
        /// <summary>
        /// LogonDrainUntilRestart
        /// </summary>
        LogonDrainUntilRestart = 13,
        /// <summary>
        /// LogonDrain
        /// </summary>
        LogonDrain = 14,
        /// <summary>
        /// LogonDisabled
        /// </summary>
        LogonDisabled = 15,
        /// <summary>
        /// ForcedDisconnect
        /// </summary>
        ForcedDisconnect = 16,
        /// <summary>
        /// CloningCanceled
        /// </summary>
        CloningCanceled = 17,
        /// <summary>
        /// RASprepInProgress
        /// </summary>
        RASprepInProgress = 18,
        /// <summary>
        /// InstallingRDSRole
        /// </summary>
        InstallingRDSRole = 20,
        /// <summary>
        /// RebootPending
        /// </summary>
        RebootPending = 21,
        /// <summary>
        /// PortMismatch
        /// </summary>
        PortMismatch = 22,
        /// <summary>
        /// NeedsDowngrade
        /// </summary>
        NeedsDowngrade = 23,
        /// <summary>
        /// NotApplied
        /// </summary>
        NotApplied = 24,
        /// <summary>
        /// CloningInProgress
        /// </summary>
        CloningInProgress = 25,
        /// <summary>
        /// MarkedForDeletion
        /// </summary>
        MarkedForDeletion = 26,
        /// <summary>
        /// StandBy
        /// </summary>
        StandBy = 27,
        /// <summary>
        /// UnsupportedVDIType
        /// </summary>
        UnsupportedVDIType = 28,
        /// <summary>
        /// FreeESXLicenseNotSupported
        /// </summary>
        FreeESXLicenseNotSupported = 29,
        /// <summary>
        /// ManagedESXNotSupported
        /// </summary>
        ManagedESXNotSupported = 30,
        /// <summary>
        /// InvalidHostVersion
        /// </summary>
        InvalidHostVersion = 32,
        /// <summary>
        /// NotJoined
        /// </summary>
        NotJoined = 33,
        /// <summary>
        /// LicenseExpired
        /// </summary>
        LicenseExpired = 35,
        /// <summary>
        /// JoinBroken
        /// </summary>
        JoinBroken = 36,
        /// <summary>
        /// InUse
        /// </summary>
        InUse = 37,
        /// <summary>
        /// NotInUse
        /// </summary>
        NotInUse = 38,
        /// <summary>
        /// Unsupported
        /// </summary>
        Unsupported = 39,
        /// <summary>
        /// NoAvailableGateways
        /// </summary>
        NoAvailableGateways = 40,
        /// <summary>
        /// EnrollServerNotInitialized
        /// </summary>
        EnrollServerNotInitialized = 41,
        /// <summary>
        /// EnrollmentUnavailable
        /// </summary>
        EnrollmentUnavailable = 42,
        /// <summary>
        /// InvalidCAConfig
        /// </summary>
        InvalidCAConfig = 43,
        /// <summary>
        /// InvalidEAUserCredentials
        /// </summary>
        InvalidEAUserCredentials = 44,
        /// <summary>
        /// InvalidESSettings
        /// </summary>
        InvalidESSettings = 45,
        /// <summary>
        /// FSLogixNotAvail
        /// </summary>
        FSLogixNotAvail = 46,
        /// <summary>
        /// NoDevices
        /// </summary>
        NoDevices = 47,
        /// <summary>
        /// NeedsAttention
        /// </summary>
        NeedsAttention = 48,
        /// <summary>
        /// ImageOptimizationPending
        /// </summary>
        ImageOptimizationPending = 49,
        /// <summary>
        /// ImageOptimization
        /// </summary>
        ImageOptimization = 50,
        /// <summary>
        /// Unavailable
        /// </summary>
        Unavailable = 51,
        /// <summary>
        /// UnderConstruction
        /// </summary>
        UnderConstruction = 52,
        /// <summary>
        /// Broken
        /// </summary>
        Broken = 53,
        /// <summary>
        /// NonRAS
        /// </summary>
        NonRAS = 54,
        /// <summary>
        /// Provisioning
        /// </summary>
        Provisioning = 55,
        /// <summary>
        /// Invalid
        /// </summary>
        Invalid = 56,
        /// <summary>
        /// FSLogixNeedsUpdate
        /// </summary>
        FSLogixNeedsUpdate = 57,
        //----RDS-pools
        /// <summary>
        /// NoMembersAvailable
        /// </summary>
        NoMembersAvailable = 58,
        /// <summary>
        /// MembersNeedUpdate
        /// </summary>
        MembersNeedUpdate = 59,
        /// <summary>
        /// FailedPerfCounters
        /// </summary>
        FailedPerfCounters = 60,
        /// <summary>
        /// PendingRecreation
        /// </summary>
        PendingRecreation = 61,
        /// <summary>
        /// RemovingMembers
        /// </summary>
        RemovingMembers = 62,
        /// <summary>
        /// AddingMembers
        /// </summary>
        AddingMembers = 63,
        /// <summary>
        /// DeleteInProgress
        /// </summary>
        DeleteInProgress = 64,
        /// <summary>
        /// RestrictedAddress
        /// </summary>
        RestrictedAddress = 65,
        //-----AZURE-Joining
        /// <summary>
        /// JoiningToHostPool
        /// </summary>
        JoiningToHostPool = 66,
        //--AutoUpgrade
        /// <summary>
        /// AutoUpgradeInProgress
        /// </summary>
        AutoUpgradeInProgress = 67,
        /// <summary>
        /// AutoUpgradeInitiated
        /// </summary>
        AutoUpgradeInitiated = 68,
        /// <summary>
        /// ReplicaMigrationInProgress
        /// </summary>
        ReplicaMigrationInProgress = 69,
        /// <summary>
        /// InvalidRegistrationCertificate
        /// </summary>
        InvalidRegistrationCertificate = 70,

        /// <summary>
        /// Every member has an explicit number, so reordering or inserting members never shifts an
        /// existing value, and the gaps in the run below 70 (11, 12, 19, 31, 34) stay unused unless
        /// a value is deliberately given to them. This member sits far outside that run, so a new
        /// state must not take 1006 just because it is the next free-looking number. Because the
        /// enum is uint, the top block from 0xFFFFFFF8 to 0xFFFFFFFF reads as -8 through -1 when
        /// the same 32 bits are viewed as a signed int: Disconnected (0xFFFFFFFF) is -1 and
        /// AutoUpgradeLimitReached (0xFFFFFFF8) is -8. So comparing states with less-than or
        /// greater-than gives different answers depending on whether the value is treated as signed
        /// or unsigned. Casting a number with no member, such as 11 or 1005, still yields an
        /// AgentState, but Enum.IsDefined returns false for it and ToString returns only the
        /// digits. Code that switches over this type should therefore keep a default branch.
        /// </summary>
        AzureStateInstallGuestAgent = 1006
    }
}
