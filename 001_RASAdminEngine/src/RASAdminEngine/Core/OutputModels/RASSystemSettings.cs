using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Public view over fields held in InternalRASSystemSettings. Each property reads or writes the
    /// base field directly, with no range checks.
    /// </summary>
    public class RASSystemSettings : InternalRASSystemSettings
    {
        /// <summary>
        /// Gets or sets Client endpoint profiling (CEP) enabled or not.
        /// </summary>
        public bool CEPEnabled
        {
            get { return m_CEPEnabled; }
            set { m_CEPEnabled = value; }
        }

        /// <summary>
        /// Gets or sets idle time when session will be reset.
        /// </summary>
        public uint ResetIdleSessionAfterMins
        {
            get { return m_ResetIdleSessionAfterMins; }
            set { m_ResetIdleSessionAfterMins = value; }
        }

        /// <summary>
        /// Gets or sets whether to check new RAS version on application launch.
        /// </summary>
        public bool CheckForUpdateOnLaunch
        {
            get { return m_CheckForUpdateOnLaunch; }
            set { m_CheckForUpdateOnLaunch = value; }
        }

        /// <summary>
        /// The backing field is suffixed AfterSec, while the public idle setting is suffixed
        /// AfterMins.
        /// </summary>
        internal uint ResetRASSession
        {
            get { return m_ResetRASSessionAfterSec; }
            set { m_ResetRASSessionAfterSec = value; }
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS System Settings";
        }
    }
}
