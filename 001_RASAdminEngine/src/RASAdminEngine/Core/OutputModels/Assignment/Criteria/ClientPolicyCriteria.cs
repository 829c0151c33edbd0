/*
 * Client policy criteria that exposes the base access mode for table display, while Devices and
 * Themes stay internal to the base.
 */
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria
{
    public class ClientPolicyCriteria : BaseCriteria
    {
        [FormatTableView(5, 24)]
        public AccessType Access
        {
            get { return m_Access; }
            internal set { m_Access = value; }
        }
        
        internal override string GetObjectTableDesc()
        {
            return "Client Policy Criteria";
        }
    }
}
