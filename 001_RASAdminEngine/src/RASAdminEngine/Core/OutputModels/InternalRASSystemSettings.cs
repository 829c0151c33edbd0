/*
 * Holds the raw system-settings fields as internal members so a wrapper class can expose them
 * through its own properties; both constructors hand the id to the base and stamp m_Type with the
 * SystemSettings server type, the parameterless one using id 0.
 */
using System.Management.Automation;

using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Core.OutputModels
{
    public partial class InternalRASSystemSettings: RASBase
    {
        internal bool m_HelpDeskEnabled;

        internal string m_HelpDeskEmail;

        internal bool m_CheckForUpdateOnLaunch;

        internal bool m_CEPEnabled;

        internal ProxyMode m_HttpProxyMode;

        internal string m_HttpProxyAddress;

        internal string m_HttpProxyUser;

        internal string m_HttpProxyPwd;

        internal uint m_HttpProxyPort;

        /// <summary>
        /// Explicitly false, matching the type default, so a new object reports no proxy
        /// authentication until it is set.
        /// </summary>
        internal bool m_HttpProxyRequiresAuth = false;

        internal uint m_ResetIdleSessionAfterMins;

        internal uint m_ResetRASSessionAfterSec;

        internal string m_HttpProxyAddressWithPort;

        internal InternalRASSystemSettings()
            : base(0)
        {
            m_Type = (uint)RASServerType.SystemSettings;
        }

        internal InternalRASSystemSettings(uint id)
            : base(id)
        {
            m_Type = (uint)RASServerType.SystemSettings;
        }
    }
}
