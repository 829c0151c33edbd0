namespace RASAdminEngine.Core
{
    /// <summary>
    /// File trasfer mode
    /// </summary>
    public enum FileTransferControlMode : uint
    {
        /// <summary>
        /// FileTransfer is ControlDis
        /// </summary>
        Disabled = 0,
        /// <summary>
        /// FileTransfer is ControlmFrom Client To Server
        /// </summary>
        ClientToServer = 1,
        /// <summary>
        /// FileTransfer is ControlmFrom Server To Client
        /// </summary>
        ServerToClient = 2,
        /// <summary>
        /// FileTransfer is ControlmBidirectional
        /// </summary>
        Bidirectional = 3
    }
}
