/*
 * Maps between Microsoft.Extensions.Logging levels and a numeric scale from 0 for Critical to 5
 * for Trace, and names those numbers. The scale runs opposite to LogLevel, which puts Trace lowest
 * and Critical highest.
 */
using Microsoft.Extensions.Logging;

namespace VDIInteropServer.Logger;

internal static class RASLogLevel
{
    private const uint c_Critical = 0x0;
    private const uint c_Error = 0x1;
    private const uint c_Warning = 0x2;
    private const uint c_Information = 0x3;
    private const uint c_Extended = 0x4;
    private const uint c_Trace = 0x5;

    /// <summary>
    /// Debug maps to 4, and LogLevel.None or any other value falls back to Trace (5).
    /// </summary>
    internal static uint ConvertTo(LogLevel logLevel)
    {
        return logLevel switch
        {
            LogLevel.Critical => c_Critical,
            LogLevel.Error => c_Error,
            LogLevel.Warning => c_Warning,
            LogLevel.Information => c_Information,
            LogLevel.Debug => c_Extended,
            LogLevel.Trace => c_Trace,
            _ => c_Trace
        };
    }

    /// <summary>
    /// Unknown numbers such as 9 come back as Trace, so converting a level to a number and back
    /// returns it unchanged for Trace through Critical but not for None.
    /// </summary>
    internal static LogLevel ConvertFrom(uint rasLogLevel)
    {
        return rasLogLevel switch
        {
            c_Critical => LogLevel.Critical,
            c_Error => LogLevel.Error,
            c_Warning => LogLevel.Warning,
            c_Information => LogLevel.Information,
            c_Extended => LogLevel.Debug,
            c_Trace => LogLevel.Trace,
            _ => LogLevel.Trace
        };
    }

    /// <summary>
    /// Names follow LogLevel, so 4 reads as Debug, and any number above 5 gives Unknown.
    /// </summary>
    internal static string ToString(uint rasLogLevel)
    {
        return rasLogLevel switch
        {
            c_Critical => "Critical",
            c_Error => "Error",
            c_Warning => "Warning",
            c_Information => "Information",
            c_Extended => "Debug",
            c_Trace => "Trace",
            _ => "Unknown"
        };
    }
}
