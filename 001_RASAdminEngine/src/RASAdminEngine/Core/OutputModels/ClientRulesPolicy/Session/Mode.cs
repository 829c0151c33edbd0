namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session {
    /// <summary>
    /// Declaration order differs from the numbers. The plain modes are 0 and 1, and each SSL mode
    /// adds 2 to its plain mode: DirectSSLMode is DirectMode 1 plus 2, giving 3.
    /// </summary>
    public enum Mode : uint {
        /// <summary>
        /// The published resource can be accessed via protocol translation (RDP->HTML5) if reachable(i.e .. in the same domain)
        /// or via Relay tunnel (agent initiated) if the resource is not reachable from the Site.
        /// </summary>
        GatewayMode = 0,

        /// <summary>
        /// The published resource can be accessed via protocol translation (RDP->HTML5) if reachable(i.e .. in the same domain)
        /// or via Relay tunnel (agent initiated) if the resource is not reachable from the Site.
        /// </summary>
        GatewaySSLMode = 2,

        /// <summary>
        /// The site attempts to connect to the published resource directly.
        /// </summary>
        DirectMode = 1,

        /// <summary>
        /// The site attempts to connect to the published resource directly.
        /// </summary>
        DirectSSLMode = 3,
    }
}
