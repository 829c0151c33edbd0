using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Core.Process
{
    /// <summary>
    /// Reaches the farm's performance monitor for Invoke-RASPerformanceMonitor.
    /// </summary>
    public class PerformanceMonitorProcessHelper : CommonProcessHelper
    {
        public PerformanceMonitorProcessHelper(IRemoteSettings session) : base(session)
        {
        }

        /// <summary>
        /// The URL of the performance monitor's dashboard, in the light or the dark theme.
        /// </summary>
        internal string GetUrl(bool isLightTheme)
        {
            string url = "", error = "";
            // The URL comes back through the ref argument. A false return throws with the
            // session's error text, so an empty URL is never returned for a failed call.
            if (!CurrentSession.GetPerformanceMonitorURL(isLightTheme, ref url, ref error))
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_MESSAGE, error);
            return url;
        }
    }
}
