/*
 * Declares one logging method that takes an internal log level, an error code and a message.
 */
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core
{
    /// <summary>
    /// INativeRASLogger
    /// </summary>
    public interface INativeRASLogger
    {
        void Log(InternalLogLevel logLevel, ErrorCode errorCode, string message);
    }
}
