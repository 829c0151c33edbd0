/*
 * Provider that builds one RASLogger up front and returns that same instance for every category,
 * so the category name has no effect.
 */
using Microsoft.Extensions.Logging;

namespace VDIInteropServer.Logger;

internal class RASLoggerProvider : ILoggerProvider
{
    private readonly ILogger m_Logger;

    internal RASLoggerProvider(ILoggerListener loggerListener)
    {
        m_Logger = new RASLogger(loggerListener);
    }

    ILogger ILoggerProvider.CreateLogger(string categoryName)
    {
        return m_Logger;
    }

    void IDisposable.Dispose()
    {
    }
}
