/*
 * Registers a provider that wraps the next service in a logging VDIService reporting to the given
 * listener.
 */
namespace VDIInteropServer.Middleware
{
  using VDIInteropServer.Logger;

  static class BuilderExtensions
  {
    internal static Builder AddLogging(this Builder builder, ILoggerListener loggerListener)
    { return builder.AddProvider(next => new Logging.VDIService(loggerListener, next)); }
  }
}
