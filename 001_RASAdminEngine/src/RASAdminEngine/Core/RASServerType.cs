/*
 * Maps server, host, pool and template kinds to uint codes whose values are sparse and not listed
 * in numeric order.
 */
namespace RASAdminEngine.Core
{
    /// <summary>
    /// Server types.
    /// </summary>
    public enum RASServerType : uint
    {
        RDSHost = 1,
        Provider = 2,
        Gateway = 3,
        Guest = 4,
        VDITemplate = 108,
        RDSTemplate = 107,
        AVDTemplate = 66,
        VDITemplateVersion = 95,
        AVDTemplateVersion = 96,
        RDSTemplateVersion = 97,
        ConnectionBroker = 7,
        /// <summary>
        /// Broker shares value 7 with ConnectionBroker, so the two compare equal and ToString on 7
        /// may return either name.
        /// </summary>
        Broker = 7,
        Site = 9,
        VDIHostPool = 10,
        RDSHostPool = 16,
        HALBDevice = 25,
        HALB = 51,
        Enrollment = 46,
        TenantBroker = 45,
        VDIHost = 2013,
        AVDHost = 67,
        AVDHostPool = 65,
        AVDWorkspace = 64,
        /// <summary>
        /// Sets all 32 bits of the uint.
        /// </summary>
        All = 0xFFFFFFFF,
        /// <summary>
        /// Shares value 2 with Provider, so the two compare equal.
        /// </summary>
        HOST_DEPRECATED = 2,
        LicenseServer = 87
    }
}
