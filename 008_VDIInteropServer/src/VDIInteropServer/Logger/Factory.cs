/*
 * Builds an ILogger<T> whose one added provider forwards to the listener; the minimum level is
 * Trace, so the listener does the filtering.
 */
using Microsoft.Extensions.Logging;

namespace VDIInteropServer.Logger;

internal static class Factory<T>
{
    internal static ILogger<T> CreateLogger(ILoggerListener loggerListener)
    {
        var loggerFactory = LoggerFactory.Create(builder =>
        {
            builder.AddRASLogger(loggerListener).SetMinimumLevel(LogLevel.Trace);
        });

        return loggerFactory.CreateLogger<T>();
    }
}
