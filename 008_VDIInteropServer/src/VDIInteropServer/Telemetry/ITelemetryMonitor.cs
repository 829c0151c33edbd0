using System;
using System.Runtime.InteropServices;
using VDIInteropServer.Telemetry;
using VDIInteropServer.Middleware.Generic;


namespace VDIInteropServer.Telemetry
{
    /// <summary>
    /// Singleton object register/unregister interface
    /// to host the ITelemetry events as a server
    /// </summary>
    [Guid("620579D4-A880-4B0E-A84F-DD0C3C2BCE71")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITelemetryMonitor
    {
        /// <summary>
        /// Start hosting of the ITelemetryEventBus as a Server.
        /// Server part of implementation should be registered prior to
        /// this method to process event data consumed.
        /// </summary>
        void Start();

        /// <summary>
        /// Stop the ITelemetryEventBus object hosting.
        /// Once it has been hosted, now the requests will
        /// land on the server object.
        /// </summary>
        void Stop();

        /// <summary>
        /// Singleton scoped IDispatch interop object intance as Server.
        /// Media layer should cache the reference until process lifetime
        /// so that the updates from RDP client should be effective.
        /// </summary>
        ITelemetryEventBus EventBus { get; }
    }
}
