/*
 * Declares an internal contract for attaching and detaching an ILogEventBus instance.
 */
namespace VDIInteropServer.Telemetry
{ 
    internal interface ITelemetryBinder
    {
        internal void BindLogEventBus(ILogEventBus logEventBus);
        internal void UnbindLogEventBus(ILogEventBus logEventBus);
    }
}
