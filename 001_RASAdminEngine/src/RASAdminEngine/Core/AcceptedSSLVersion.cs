namespace RASAdminEngine.Core
{
    /// <summary>
    /// SSL/TLS protocol version
    /// </summary>
    public enum AcceptedSSLVersion : uint
    {
        /// <summary>
        /// TLS protocol version 1.0
        /// </summary>
        TLSv1 = 2,

        /// <summary>
        /// TLS protocol version 1.1
        /// </summary>
        TLSv1_1 = 3,

        /// <summary>
        /// TLS protocol version 1.2
        /// </summary>
        TLSv1_2 = 4,

        /// <summary>
        /// TLS protocol version 1.3
        /// </summary>
        TLSv1_3 = 5
    }
}
