using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;

namespace WebAdminService.Logging
{
    using RASAdminEngine.Core;
    /// <summary>
    /// Configures logging for the Microsoft.Extensions.Logging framework.
    /// </summary>
    [ProviderAlias("WebAdmin")]
    public class WebAdminLogProvider : ILoggerProvider
    {
        /// <summary>
        /// There is one RASLogger per category name, and all of them write to the same native
        /// logger.
        /// </summary>
        private readonly ConcurrentDictionary<string, RASLogger> loggers;
        private readonly INativeRASLogger nativeLogger;

        /// <summary>
        /// Initializes a new instance of the <see cref="WebAdminLogProvider"/> class.
        /// </summary>
        /// <param name="nativeLogger">The native logger.</param>
        public WebAdminLogProvider(INativeRASLogger nativeLogger)
        {
            this.nativeLogger = nativeLogger;
            this.loggers = new ConcurrentDictionary<string, RASLogger>();
        }

        /// <summary>
        /// Method to create our Logger for each Category
        /// </summary>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        public ILogger CreateLogger(string categoryName)
        {
            // This overload builds a new RASLogger on every call; only the first one stored for a
            // category is returned, and the rest are discarded.
            return loggers.GetOrAdd(categoryName, new RASLogger(categoryName, nativeLogger));
        }

        #region IDisposable Support

        private bool disposedValue = false;

        /// <summary>
        /// Safe to call repeatedly, since only the first call clears the cache. The native logger
        /// is left as is.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    loggers.Clear();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
