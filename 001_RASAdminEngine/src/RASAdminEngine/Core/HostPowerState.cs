namespace RASAdminEngine.Core
{
    /// <summary>
    /// Contains the possible power states of a ManagedHyperVManuallyManagedHost or ManagedESXHost object. The power state is the state of the 'RDS-Host'/powered down virtual machine. If one of the power states is defined, the host is not a member of an RDS-Farm. If the power state is unknown, the host state is checked with TsGetHostStatus.
    /// </summary>
    public enum HostPowerState : uint
    {
        /// <summary>
        /// In this state all the RDS parameters can't be retrivied
        /// </summary>
        Unknown = 0x0000,
        /// <summary>
        /// PoweringOn state
        /// </summary>
        PoweringOn = 0x0001,
        /// <summary>
        /// PoweredOn state
        /// </summary>
        PoweredOn = 0x0002,
        /// <summary>
        /// PoweringOff state
        /// </summary>
        PoweringOff = 0x0004,
        /// <summary>
        /// PoweredOff state
        /// </summary>
        PoweredOff = 0x0008,
        /// <summary>
        /// Suspending state
        /// </summary>
        Suspending = 0x0010,
        /// <summary>
        /// Suspended state
        /// </summary>
        Suspended = 0x0020,
        /// <summary>
        /// FailedToCreate state
        /// </summary>
        FailedToCreate = 0x0040,
        /// <summary>
        /// Sysprep state
        /// </summary>
        Sysprep = 0x0200,
        /// <summary>
        /// Cloning state
        /// </summary>
        Cloning = 0x0400,
        /// <summary>
        /// Deleting state
        /// </summary>
        Deleting = 0x0800,
        /// <summary>
        /// Rasprep state
        /// </summary>
        Rasprep = 0x1000,//pool
        /// <summary>
        /// Indicates that the Microsoft® RDP client is connected to a TS terminal server.
        /// </summary>
        Connected = 0x1001,
        /// <summary>
        /// Indicates that the Microsoft® RDP client is disconnected from a TS terminal server.
        /// </summary>
        Disconnected = 0x1002
    }
}
