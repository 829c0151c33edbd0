namespace VDIInteropServer.Telemetry
{
    /// <summary>
    /// Log event publisher for telemetry managed by middleware main thread.
    /// This class is singleton managed by the main thread of middleware and
    /// should be called to set log level from server.
    /// </summary>
    public interface ILogEventBus
    {
        /// <summary>
        /// Runtime log level change request from server.
        /// Default log level will be INFO.
        /// Long-running services should be considered to switch to VERBOSE
        /// to monitor components activity state or troubleshooting.
        /// </summary>
        /// <param name="logLevel">VERBOSE(0), INFO(1), WARN(2), ERROR(3), FATAL(4)</param>
        void OnLogLevelChanged(uint logLevel);

        /// <summary>
        /// Log event subscriber delgate.
        /// Custom types that are not document type does not supported by VARIANT.
        /// </summary>
        /// <param name="logLevel">VERBOSE(0), INFO(1), WARN(2), ERROR(3), FATAL(4)</param>
        /// <param name="message">Human readable plain text</param>
        /// <param name="stackTrace">Serialized stack trace element and frame data</param>
        public delegate void LogDelegate(uint logLevel, string message, string stackTrace);

        /// <summary>
        /// Process incoming log event stream by middleware started by
        /// instance scoped targetted target object passed as logSubscriber
        /// </summary>
        /// <param name="logSubscriber"></param>
        void AddLogSubscriber(LogDelegate logSubscriber);

        /// <summary>
        /// Unsubscribe the given log delegate for processing
        /// </summary>
        /// <param name="logSubscriber"></param>
        void RemoveLogSubscriber(LogDelegate logSubscriber);
    }
}
