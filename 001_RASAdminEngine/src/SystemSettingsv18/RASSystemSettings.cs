/*
 * Exposes the fields of InternalRASSystemSettings through properties that hide the base members
 * with new: helpdesk, update check, CEP, HTTP proxy and idle-session reset have public getters and
 * internal setters, while ResetRASSession and HttpProxyAddressWithPort are wholly internal. Every
 * property reads or writes a single m_ field directly, with no validation or conversion.
 */
using RASAdminEngine;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.OutputModels;

namespace SystemSettingsv18
{
    public class RASSystemSettings : InternalRASSystemSettings
    {
        new public bool HelpDeskEnabled
        {
            get
            {
                return m_HelpDeskEnabled;
            }

            internal set
            {
                m_HelpDeskEnabled = value;
            }
        }

        new public string HelpDeskEmail
        {
            get
            {
                return m_HelpDeskEmail;
            }

            internal set
            {
                m_HelpDeskEmail = value;
            }
        }

        new public bool CheckForUpdateOnLaunch
        {
            get
            {
                return m_CheckForUpdateOnLaunch;
            }

            internal set
            {
                m_CheckForUpdateOnLaunch = value;
            }
        }

        new public bool CEPEnabled
        {
            get
            {
                return m_CEPEnabled;
            }

            internal set
            {
                m_CEPEnabled = value;
            }
        }

        new public ProxyMode HttpProxyMode
        {
            get
            {
                return m_HttpProxyMode;
            }

            internal set
            {
                m_HttpProxyMode = value;
            }
        }

        new public string HttpProxyAddress
        {
            get
            {
                return m_HttpProxyAddress;
            }

            internal set
            {
                m_HttpProxyAddress = value;
            }
        }

        new public string HttpProxyUser
        {
            get
            {
                return m_HttpProxyUser;
            }

            internal set
            {
                m_HttpProxyUser = value;
            }
        }

        /// <summary>
        /// Returns the proxy password as a plain string, exactly as held in m_HttpProxyPwd.
        /// </summary>
        new public string HttpProxyPwd
        {
            get
            {
                return m_HttpProxyPwd;
            }

            internal set
            {
                m_HttpProxyPwd = value;
            }
        }

        new public uint HttpProxyPort
        {
            get
            {
                return m_HttpProxyPort;
            }

            internal set
            {
                m_HttpProxyPort = value;
            }
        }

        /// <summary>
        /// Backed by a field that starts false, so it reads false until set.
        /// </summary>
        new public bool HttpProxyRequiresAuth
        {
            get
            {
                return m_HttpProxyRequiresAuth;
            }

            internal set
            {
                m_HttpProxyRequiresAuth = value;
            }
        }

        new public uint ResetIdleSessionAfterMins
        {
            get
            {
                return m_ResetIdleSessionAfterMins;
            }

            internal set
            {
                m_ResetIdleSessionAfterMins = value;
            }
        }

        /// <summary>
        /// Reads and writes m_ResetRASSessionAfterSec as is, with no unit conversion between the
        /// property and the field.
        /// </summary>
        new internal uint ResetRASSession
        {
            get
            {
                return m_ResetRASSessionAfterSec;
            }

            set
            {
                m_ResetRASSessionAfterSec = value;
            }
        }

        /// <summary>
        /// Stored separately from HttpProxyAddress and HttpProxyPort; nothing here derives it from
        /// them, so it has to be set on its own.
        /// </summary>
        new internal string HttpProxyAddressWithPort
        {
            get
            {
                return m_HttpProxyAddressWithPort;
            }

            set
            {
                m_HttpProxyAddressWithPort = value;
            }
        }
    }
}
