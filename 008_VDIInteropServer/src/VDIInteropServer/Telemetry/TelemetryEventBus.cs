/*
 * A COM event source. It relays log records from each bound log event bus to COM clients through
 * the public Log event, and sends level changes from clients back to each bound bus.
 */
namespace VDIInteropServer.Telemetry
{
  using System.Runtime.InteropServices;

  [ComVisible(true)]
  [Guid("9C10CE3B-7DD0-4118-83E1-E44B8B5200D1")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces(typeof(ITelemetrySink))]
  public sealed class TelemetryEventBus : ITelemetryBinder, ITelemetryEventBus
  {
    void ITelemetryBinder.BindLogEventBus(ILogEventBus logEventBus)
    {
      // Binding the same bus twice subscribes twice, so each record and level change arrives twice
      // until it is unbound as often.
      LogLevelChanged += logEventBus.OnLogLevelChanged;
      logEventBus.AddLogSubscriber(OnLog);
    }

    void ITelemetryBinder.UnbindLogEventBus(ILogEventBus logEventBus)
    {
      // This reverses both subscriptions from Bind, taking them off in the opposite order.
      logEventBus.RemoveLogSubscriber(OnLog);
      LogLevelChanged -= logEventBus.OnLogLevelChanged;
    }

    void ITelemetryEventBus.OnLogLevelChanged(uint logLevel)
    {
      // The change fans out to every bound bus, and with none bound the call does nothing.
      LogLevelChanged?.Invoke(logLevel);
    }

    private void OnLog(uint logLevel, string message, string stackTrace)
    {
      Log?.Invoke(logLevel, message, stackTrace);
    }

    public delegate void LogDelegate(uint logLevel, string message, string stackTrace);

    private delegate void LogLevelChangedDelegate(uint logLevel);

    private event LogLevelChangedDelegate? LogLevelChanged;

    /// <summary>
    /// Through ComSourceInterfaces(ITelemetrySink), COM clients receive this as a connection-point
    /// event.
    /// </summary>
    public event LogDelegate? Log;
  }
}
