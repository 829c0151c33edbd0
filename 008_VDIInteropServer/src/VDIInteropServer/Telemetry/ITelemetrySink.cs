using System.Runtime.InteropServices;

namespace VDIInteropServer.Telemetry
{
    /// <summary>
    /// Telemetry message receiver
    /// </summary>
    [Guid("7D217973-C3DA-441F-8F5A-1C5B61D5985C")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITelemetrySink
    {
        /// <summary>
        /// Log output published from middleware to the desktop
        /// applications listening messages via IDispatch.
        /// Callers would qualify log appropriately before calling in
        /// so that they are meaningful and would consume a bit of
        /// network bandwidth.
        /// </summary>
        /// <param name="logLevel">VERBOSE(0), INFO(1), WARN(2), ERROR(3), FATAL(4)</param>
        /// <param name="message">Human readable plain text</param>
        /// <param name="stackTrace">Serialized stack trace element and frame data</param>
        void Log(uint logLevel, string message, string stackTrace);
    }
}
