using System.Runtime.InteropServices;
using VDIInteropServer.Middleware;

namespace VDIInteropServer.Telemetry
{
    /// <summary>
    /// Event Router implementation to bridge/relay session independent
    /// system event notifications from host to the middleware.
    /// </summary>
    [Guid("EBBF044A-1D48-4A0C-8566-869CD50651FA")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITelemetryEventBus
    {
        /// <summary>
        /// Runtime log level change request from desktop according
        /// to the debug settings configured for hide_dev_tools, or
        /// request diagnostic logging info level.
        /// Middleware should be switched the log level to 
        /// 0 (Verbose) after receving this request.
        /// Default log level will be INFO until further request of increased log level.
        /// The VERBOSE level middleware log message should be written to the
        /// rotating trace.log files in the user's middleware instance log path.
        /// </summary>
        void OnLogLevelChanged(uint logLevel);
    }
}
