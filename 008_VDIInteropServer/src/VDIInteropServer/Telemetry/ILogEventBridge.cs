namespace VDIInteropServer.Telemetry
{
  using VDIInteropServer.Logger;

  /// <summary>
  /// Bridges the middleware logger to the telemetry log events: listens to the logger and publishes its events.
  /// </summary>
  public interface ILogEventBridge : ILoggerListener, ILogEventBus
  { }
}
