using System;

namespace RASAdminEngine.Core
{
    /// <summary>
    /// Input method for clipboard direction flag
    /// </summary>
    [Flags]
    public enum ClipboardDirections : uint
    {
        /// <summary>
        /// Disabled
        /// </summary>
        None = 0x00000000U,
        /// <summary>
        /// Enabled for client to server
        /// </summary>
        ClientToServer = 0x00000001U,
        /// <summary>
        /// Enabled for server to client
        /// </summary>
        ServerToClient = 0x00000002U,
        /// <summary>
        /// Enabled for both directions
        /// </summary>
        Bidirectional = 0x00000003U
    }
}
