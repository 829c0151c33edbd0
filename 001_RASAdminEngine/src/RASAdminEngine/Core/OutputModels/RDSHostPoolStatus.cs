/*
 * Status record for an RDS host pool, built on the agent-info base with the pool type as its
 * status type.
 */
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
    public class RDSHostPoolStatus : RASAgentInfo
    {
        [FormatTableView(4, 18)]
        public string Name
        {
            get
            {
                // The pool name is kept in the inherited server-name field.
                return m_ServerName;
            }
            internal set
            {
                m_ServerName = value;
            }
        }
        internal override uint GetStatusObjType()
        {
            return (uint)RASServerType.RDSHostPool;
        }
        internal override string GetObjectTableDesc()
        {
            return "RDS Host Pool Status Information";
        }
    }
}
