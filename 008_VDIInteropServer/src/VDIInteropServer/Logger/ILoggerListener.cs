/*
 * Callback contract that a host implements to filter and receive log entries.
 */
namespace VDIInteropServer.Logger;

public interface ILoggerListener
{
    bool IsEnabled(Microsoft.Extensions.Logging.LogLevel logLevel);

    void OnLog(uint logLevel, string message, string stackTrace);
}
