namespace RASAdminEngine.Core
{
    /// <summary>
    /// ILoggingHandler
    /// </summary>
    public interface ILoggingHandler
    {
        /// <summary>
        /// Writes loggingmessage at a given log level
        /// message Message for logging
        /// level logging level
        /// </summary>
        void Log(string message, LogLevel level);
    }
}
