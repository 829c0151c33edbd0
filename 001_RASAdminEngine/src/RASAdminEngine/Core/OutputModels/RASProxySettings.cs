using System;

using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Every property uses a backing field inherited from InternalRASSystemSettings, so this class
    /// holds no storage itself.
    /// </summary>
    public class RASProxySettings : InternalRASSystemSettings
    {
        /// <summary>
        /// Gets the Proxy Mode.
        /// </summary>
        [FormatTableView(0, 18)]
        public ProxyMode HttpProxyMode
        {
            get { return m_HttpProxyMode; }
            internal set { m_HttpProxyMode = value; }
        }

        /// <summary>
        /// Gets or sets the Proxy Address.
        /// </summary>
        [FormatTableView(1, 18)]
        public string HttpProxyAddress
        {
            get { return m_HttpProxyAddress; }
            internal set { m_HttpProxyAddress = value; }
        }
        /// <summary>
        /// Gets or sets the Proxy User Name.
        /// </summary>
        [FormatTableView(2, 18)]
        public string HttpProxyUser
        {
            get { return m_HttpProxyUser; }
            internal set { m_HttpProxyUser = value; }
        }
        /// <summary>
        /// Gets or sets the proxy User Password.
        /// </summary>
        internal String HttpProxyPwd
        {
            // Internal on both accessors, unlike the other properties, so only code in this
            // assembly can read or set the proxy password.
            get { return m_HttpProxyPwd; }
            set { m_HttpProxyPwd = value; }
        }
        /// <summary>
        /// Gets the Proxy Port.
        /// </summary>
        public uint HttpProxyPort
        {
            get { return m_HttpProxyPort; }
            internal set { m_HttpProxyPort = value; }
        }

        /// <summary>
        /// Gets if proxy requires authentication.
        /// </summary>
        public bool HttpProxyRequiresAuth
        {
            get { return m_HttpProxyRequiresAuth; }
            internal set { m_HttpProxyRequiresAuth = value; }
        }


        #region Internal Interface
        internal override string GetObjectTableDesc()
        {
            return "RAS Proxy Settings";
        }
        #endregion
    }
}
