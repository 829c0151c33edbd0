/*
 * Connects the logging middleware to subscribers. It answers IsEnabled by comparing RAS log levels
 * against a threshold, forwards each log call to its Log event, and lets subscribers and the
 * threshold change at run time.
 */
namespace VDIInteropServer.Telemetry
{
  using System.Threading;

  using Microsoft.Extensions.Logging;

  using VDIInteropServer.Logger;

  class LogEventBridge : ILogEventBridge, ILoggerListener, ILogEventBus
  {
    /// <summary>
    /// The threshold starts at the RAS value for Trace.
    /// </summary>
    public LogEventBridge()
    { m_RASLogLevel = RASLogLevel.ConvertTo(LogLevel.Trace); }

    bool ILoggerListener.IsEnabled(LogLevel logLevel)
    {
      // With no subscribers attached, every level reports as disabled.
      if (Log == null) return false;
      uint rasLogLevel = RASLogLevel.ConvertTo(logLevel);
      // Lower RAS values pass, so a level is enabled when its converted value is at or below the
      // current threshold.
      return rasLogLevel <= m_RASLogLevel;
    }

    void ILoggerListener.OnLog(uint rasLogLevel, string message, string stackTrace)
    { Log?.Invoke(rasLogLevel, message, stackTrace); }
    
    void ILogEventBus.OnLogLevelChanged(uint newRASLogLevel)
    { 
      // Exchange swaps the threshold atomically and returns the previous value for the comparison
      // below.
      uint oldRASLogLevel = Interlocked.Exchange(ref m_RASLogLevel, newRASLogLevel);
      // Setting the level it already has announces nothing.
      if (newRASLogLevel == oldRASLogLevel) return;
      if (Log != null) OnNewLogLevel(oldRASLogLevel, newRASLogLevel);
    }

    void ILogEventBus.AddLogSubscriber(ILogEventBus.LogDelegate logSubscriber)
    { Log += logSubscriber; }

    void ILogEventBus.RemoveLogSubscriber(ILogEventBus.LogDelegate logSubscriber)
    { Log -= logSubscriber; }

    private void OnNewLogLevel(uint oldRASLogLevel, uint newRASLogLevel)
    {
      string oldLogLvl = RASLogLevel.ToString(oldRASLogLevel);
      string newLogLvl = RASLogLevel.ToString(newRASLogLevel);
      string associatedStackTrace = "";
      // The notice goes straight to subscribers at Information level with an empty stack trace,
      // without being checked against the threshold.
      Log?.Invoke(RASLogLevel.ConvertTo(LogLevel.Information), $"Logging detail changed from {oldLogLvl} to {newLogLvl}", associatedStackTrace);
    }

    private event ILogEventBus.LogDelegate? Log;

    private uint m_RASLogLevel;
  }
}
