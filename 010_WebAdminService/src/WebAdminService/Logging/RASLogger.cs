/*
 * Adapts Microsoft.Extensions.Logging to a native logger. Each enabled message is formatted and
 * sent with a translated level and a success code. Query strings or action arguments are first
 * removed when the message matches a known request or action message. The category name is stored
 * but not used when writing.
 */
using Microsoft.Extensions.Logging;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using System;
using System.Text.RegularExpressions;
using LogLevel = Microsoft.Extensions.Logging.LogLevel;

namespace WebAdminService.Logging
{
    /// <summary>
    /// An adapter to use com interface.
    /// </summary>
    public class RASLogger : ILogger
    {
        // Get Logging Context and save it 
        private readonly INativeRASLogger logger;
        private readonly string categoryName;

        public RASLogger(string categoryName, INativeRASLogger logger)
        {
            this.categoryName = categoryName;
            this.logger = logger;
        }

        public IDisposable BeginScope<TState>(TState state)
        {
            // Scopes are not supported, so callers get null, which a using statement accepts.
            return null;
        }

        public bool IsEnabled(LogLevel logLevel)
        {
            // Every level except None counts as enabled, so only None messages are dropped here.
            return logLevel != LogLevel.None;
        }

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            if (!IsEnabled(logLevel))
            {
                return;
            }

            // Without a formatter, the state's ToString text is logged instead.
            string logMessage = formatter == null ? state.ToString() : formatter(state, exception);

            //Sanitize message since query string parameters typically contain sensitive information.
            logMessage = SanitizeMessage(logMessage);

            //  Get logging context and log the message
            logger.Log(
                TranslateLogLevel(logLevel),
                ErrorCode.Success,
                logMessage);
        }

        private static string SanitizeMessage(string message)
        {
            if (IsRequestStartingMessage(message) || IsRequestContinuingMessage(message))
            {
                return Regex.Replace(message, @"((?:https|http):\/\/.+)(\?[^\s]+)", "$1 <query parameters redacted>", RegexOptions.IgnoreCase);
            }
            else if (IsExecutingActionMessage(message))
            {
                // The bracketed group after 'with arguments' is replaced and the text before and
                // after it is kept. If nothing follows the closing bracket, the pattern does not
                // match and the message passes unchanged.
                return Regex.Replace(message, @"(.+with arguments.+)(\(.+\))(.+)", "$1<arguments redacted>$3", RegexOptions.IgnoreCase);
            }
            else
            {
                return message;
            }
        }

        private static bool IsRequestContinuingMessage(string message) { return message.StartsWith("Request is continuing", StringComparison.InvariantCultureIgnoreCase); }

        private static bool IsExecutingActionMessage(string message) { return message.StartsWith("Executing action method", StringComparison.InvariantCultureIgnoreCase); }

        private static bool IsRequestStartingMessage(string message) { return message.StartsWith("Request starting", StringComparison.InvariantCultureIgnoreCase); }

        // Translates Microsoft,Logger log level to native logger log level
        internal static InternalLogLevel TranslateLogLevel(LogLevel logLevel)
        {
            // Trace and Debug both become VERBOSE and Critical becomes MUSTHAVE. None and any
            // unknown value fall back to INFO, although Log never passes None.
            switch (logLevel)
            {
                case LogLevel.Trace:
                case LogLevel.Debug:
                    return InternalLogLevel.VERBOSE;
                case LogLevel.Information:
                    return InternalLogLevel.INFO;
                case LogLevel.Warning:
                    return InternalLogLevel.WARNING;
                case LogLevel.Error:
                    return InternalLogLevel.ERROR;
                case LogLevel.Critical:
                    return InternalLogLevel.MUSTHAVE;
                case LogLevel.None:
                default:
                    return InternalLogLevel.INFO;
            }
        }
    }
}
