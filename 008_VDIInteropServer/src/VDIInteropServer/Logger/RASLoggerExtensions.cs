/*
 * Adds a RASLoggerProvider bound to the given listener to a logging builder.
 */
using Microsoft.Extensions.Logging;

namespace VDIInteropServer.Logger;

internal static class RASLoggerExtensions
{
    internal static ILoggingBuilder AddRASLogger(this ILoggingBuilder builder, ILoggerListener loggerListener)
    {
        return builder.AddProvider(new RASLoggerProvider(loggerListener));
    }
}
