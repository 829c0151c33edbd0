namespace RASAdminEngine.Core
{
    /// <summary>
    /// Contains Context states
    /// </summary>
    public enum ContextState
    {
        /// <summary>
        /// Indicates that the Microsoft® RDP client is connected to a TS terminal server.
        /// </summary>
        Connected = 0,

        /// <summary>
        /// Indicates that the Microsoft® RDP client is disconnected from a TS terminal server.
        /// </summary>
        Disconnected = 1,

        /// <summary>
        /// Indicates the DP client is disconnecting from a TS terminal server.
        /// </summary>
        Disconnecting = 2,

        /// <summary>
        /// The name the PowerShell module uses for a context that waits to be disconnected.
        /// </summary>
        Inactive = Disconnecting
    }
}
