namespace RASAdminEngine.Core
{
    /// <summary>
    /// Specifies whether the TS/RDS-Host supports 'single session' or 'multi session'.
    /// </summary>
    public enum HostSessionType : uint
    {
        /// <summary>
        /// Terminal service/Remote desktop host supports a single session
        /// </summary>
        SingleSession = 0,
        /// <summary>
        /// Terminal service/Remote desktop host supports a multi session
        /// </summary>
        MultiSession = 1,
    }
}
