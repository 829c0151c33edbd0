using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;
using System;

namespace RASAdminEngine.Core.OutputModels.ConnectionBrokers
{
    /// <summary>
    /// Connection broker site settings (inherits ConnectionBrokerDefaultSettings)
    /// </summary>
    public class ConnectionBrokerDefaultSiteSettings : ConnectionBrokerDefaultSettings
    {

        //
        // [Display name]Id [Datatype string] int  [Category]General [Description]The id of the site
        //
        [FormatTableView(0, 6)]
        public new UInt32 SiteId
        {
            // Hides the base SiteId with a public UInt32 view over m_SiteId, so both names share
            // one stored value.
            get { return m_SiteId; }
            internal set { m_SiteId = value; }
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Connection Broker Default Settings";
        }
    }
}
