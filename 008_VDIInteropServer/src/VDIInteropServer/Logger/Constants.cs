/*
 * Holds the default logger level, Trace, the most verbose level.
 */
using Microsoft.Extensions.Logging;

namespace VDIInteropServer.Logger;

internal static class Constants
{
    internal const LogLevel DefaultLogLevel = LogLevel.Trace;
}
