/*
 * ILogger that passes each entry the listener enables on to that listener as a numeric level, a
 * message and a one-line stack trace.
 */
using Microsoft.Extensions.Logging;

namespace VDIInteropServer.Logger;

internal class RASLogger : ILogger
{
    private readonly ILoggerListener m_LoggerListener;

    internal RASLogger(ILoggerListener loggerListener)
    {
        m_LoggerListener = loggerListener;
    }

    IDisposable ILogger.BeginScope<TState>(TState state)
    {
        return null;
    }

    bool ILogger.IsEnabled(LogLevel logLevel)
    {
        if (m_LoggerListener.IsEnabled(logLevel))
            return true;

        return false;
    }

    void ILogger.Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception,
        Func<TState, Exception, string> formatter)
    {
        if (!m_LoggerListener.IsEnabled(logLevel))
            return;

        // The formatter gets a null exception, so the message holds only the formatted state;
        // exception detail travels separately as the stack trace.
        var message = formatter?.Invoke(state, null) ?? "";
        // When the exception wraps another, the inner exception's stack trace is reported instead
        // of the outer one.
        var sourceException = exception?.InnerException ?? exception;
        // Line breaks become a literal backslash-n so that the whole trace fits on one line.
        var stackTrace = sourceException?.StackTrace?.ToString().ReplaceLineEndings("\\n") ?? "";
        // An entry with neither a message nor a stack trace is dropped without reaching the
        // listener.
        if (string.IsNullOrEmpty(message) && string.IsNullOrEmpty(stackTrace))
            return;

        var rasLogLevel = RASLogLevel.ConvertTo(logLevel);
        m_LoggerListener.OnLog(rasLogLevel, message, stackTrace);
    }
}
