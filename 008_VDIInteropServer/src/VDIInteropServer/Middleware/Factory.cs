/*
 * Builds the service chain as a single logging layer around the given adapter.
 */
namespace VDIInteropServer.Middleware
{
  using VDIInteropServer.Logger;

  static class Factory
  {
    internal static IVDIService CreateVDIService(ILoggerListener loggerListener, IVDIService adapter)
    { return Builder.Create().AddLogging(loggerListener).Build(adapter); }
  }
}
