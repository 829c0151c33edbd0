/*
 * Maps system-wide settings (help desk, update check, session reset timing, proxy, audit, farm
 * mode) to and from XML, with bLoad choosing the direction. Two values are held in two forms. The
 * idle reset is kept in minutes for callers but written as seconds. The proxy address and port are
 * kept as separate fields but written as one "address:port" string. Serialize converts between
 * these forms before a save and after a load, so the code that does this has to stay on the
 * correct side of the RASSerialize calls.
 */
using System.Xml;
using RASAdminEngine.Core.OutputModels.Core;

namespace RASAdminEngine.Core.OutputModels
{
    public abstract class InternalRASSystemSettings : RASBaseGenericListObj
    {
        #region HELP DESK

        internal bool m_OverwriteSupportActionsURLEnabled;

        internal string m_OverwriteSupportActionsURL;

        internal bool m_HelpDeskEnabled;

        internal string m_HelpDeskEmail;

        #endregion

        internal bool m_CheckForUpdateOnLaunch;

        internal bool m_CEPEnabled;

        #region PROXY

        internal ProxyMode m_HttpProxyMode;

        internal string m_HttpProxyAddress;

        internal string m_HttpProxyUser;

        internal string m_HttpProxyPwd;

        internal uint m_HttpProxyPort;

        internal bool m_HttpProxyRequiresAuth;

        #endregion

        /// <summary>
        /// The form callers use. Only m_ResetRASSessionAfterSec is persisted, and this value is
        /// recomputed from it on load.
        /// </summary>
        internal uint m_ResetIdleSessionAfterMins;

        internal uint m_ResetRASSessionAfterSec;

        /// <summary>
        /// The single string persisted as HttpProxyAddress. It is built from m_HttpProxyAddress and
        /// m_HttpProxyPort before a save and split back into them after a load.
        /// </summary>
        internal string m_HttpProxyAddressWithPort;

        #region RAS Audit

        internal uint m_AuditOn;

        internal string m_ExcludeProc;

        #endregion

        internal uint m_FarmMode;

        internal uint m_RepAudit;

        internal override uint GetDBTableID()
        {
            return 26;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS System Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // This must run before the ResetRASSession element is written so that the seconds
            // value matches the minutes. For example, 5 minutes is written as 300.
            if (!bLoad)
            {
                m_ResetRASSessionAfterSec = m_ResetIdleSessionAfterMins * 60;
            }

            #region HELP DESK

            m_HelpDeskEnabled = RASSerialize.Property(m_HelpDeskEnabled, bLoad, ref parentNode, "HelpDesk");
            m_HelpDeskEmail = RASSerialize.Property(m_HelpDeskEmail, bLoad, ref parentNode, "HelpDeskEmail");
            m_CEPEnabled = RASSerialize.Property(m_CEPEnabled, bLoad, ref parentNode, "CEPEnabled");

            #endregion

            m_ResetRASSessionAfterSec =
                RASSerialize.Property(m_ResetRASSessionAfterSec, bLoad, ref parentNode, "ResetRASSession");
            m_CheckForUpdateOnLaunch =
                RASSerialize.Property(m_CheckForUpdateOnLaunch, bLoad, ref parentNode, "CheckForUpdateOnLaunch");
            m_OverwriteSupportActionsURLEnabled = RASSerialize.Property(m_OverwriteSupportActionsURLEnabled, bLoad,
                ref parentNode, "LocalSupport");
            m_OverwriteSupportActionsURL =
                RASSerialize.Property(m_OverwriteSupportActionsURL, bLoad, ref parentNode, "LocalSupportURL");

            // Runs after the seconds have been read. Integer division truncates, so a stored 90
            // seconds loads as 1 minute, and a later save writes 60.
            if (bLoad)
            {
                m_ResetIdleSessionAfterMins = m_ResetRASSessionAfterSec / 60;
            }

            #region PROXY

            // The leading "//" makes this an XPath search from the document root, not from
            // parentNode alone. If the document has no ProxySettings element, the result is null
            // and the proxy fields are left unchanged.
            var proxySettingsNode = parentNode.SelectSingleNode("//ProxySettings");
            SerializeProxySettings(bLoad, proxySettingsNode);

            #endregion

            m_AuditOn = RASSerialize.Property(m_AuditOn, bLoad, ref parentNode, "AuditOn");
            m_ExcludeProc = RASSerialize.Property(m_ExcludeProc, bLoad, ref parentNode, "ExcludeProc");

            m_FarmMode = RASSerialize.Property(m_FarmMode, bLoad, ref parentNode, "FarmMode");
            m_RepAudit = RASSerialize.Property(m_RepAudit, bLoad, ref parentNode, "RepAudit");
        }

        /// <summary>
        /// Does nothing when the node is null. The parameter is a local copy, so reassigning it
        /// through ref has no effect on the caller's node.
        /// </summary>
        private void SerializeProxySettings(bool bLoad, XmlNode parentNode)
        {
            if (parentNode != null)
            {
                if (!bLoad)
                {
                    // On save, address "proxy" with port 8080 becomes "proxy:8080". With port 0
                    // only the address is written. If the address is empty, the previous combined
                    // string is kept, and a nonzero port is still appended to it.
                    if (!string.IsNullOrEmpty(m_HttpProxyAddress))
                        m_HttpProxyAddressWithPort = m_HttpProxyAddress;
                    if (m_HttpProxyPort != 0)
                        m_HttpProxyAddressWithPort = m_HttpProxyAddressWithPort + ":" + m_HttpProxyPort;
                }

                m_HttpProxyMode = RASSerialize.Property(m_HttpProxyMode, bLoad, ref parentNode, "HttpProxyMode");
                m_HttpProxyAddressWithPort = RASSerialize.Property(m_HttpProxyAddressWithPort, bLoad, ref parentNode,
                    "HttpProxyAddress");
                m_HttpProxyUser = RASSerialize.Property(m_HttpProxyUser, bLoad, ref parentNode, "HttpProxyUser");
                // Unlike the neighbouring calls, this one passes an extra false argument.
                m_HttpProxyPwd = RASSerialize.Property(m_HttpProxyPwd, bLoad, ref parentNode, "HttpProxyPwd", false);
                m_HttpProxyRequiresAuth = RASSerialize.Property(m_HttpProxyRequiresAuth, bLoad, ref parentNode,
                    "ReqAuth");

                // On load, an empty or missing combined value leaves the separate address and port
                // as they were.
                if (bLoad && !string.IsNullOrEmpty(m_HttpProxyAddressWithPort))
                {
                    // The split happens at the first ':' only. "proxy:8080" gives address "proxy"
                    // and port 8080. If the text after the colon does not parse as an int, the
                    // address is still updated but the port keeps its previous value.
                    var index = m_HttpProxyAddressWithPort.IndexOf(':');
                    if (index == -1)
                    {
                        m_HttpProxyAddress = m_HttpProxyAddressWithPort;
                    }
                    else
                    {
                        m_HttpProxyAddress = m_HttpProxyAddressWithPort.Substring(0, index);
                        var port = m_HttpProxyAddressWithPort.Substring(index + 1);
                        int uPort = 0;
                        if (int.TryParse(port, out uPort))
                        {
                            m_HttpProxyPort = (uint) uPort;
                        }
                    }
                }
            }
        }
    }
}
