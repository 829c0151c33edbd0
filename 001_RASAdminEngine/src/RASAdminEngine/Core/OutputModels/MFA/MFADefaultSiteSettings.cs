/*
 * Default MFA settings tied to one site. It adds a SiteId property over the inherited m_SiteId
 * field, and keeps the inherited criteria-only serialization.
 */
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Assignment;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core.OutputModels.MFA
{
    public class MFADefaultSiteSettings : MFADefaultSettings
    {
        public uint SiteId
        {
            get { return m_SiteId; }
            internal set { m_SiteId = value; }
        }
    }
}
