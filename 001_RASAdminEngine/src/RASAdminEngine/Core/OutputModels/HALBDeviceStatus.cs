namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// The load balancing device status
    /// </summary>
    public class HALBDeviceStatus : RASServerAgentInfo
    {
        #region Properties override
        /// <summary>
        /// True only at the Extended level; every other log level reports false.
        /// </summary>
        public bool LoggingEnabled => (LogLevel == RASLogLevel.Extended);
        #endregion
        internal override uint GetStatusObjType()
        {
            return 25;//EnActiveNodeType::HALBServer
        }
    }
}
