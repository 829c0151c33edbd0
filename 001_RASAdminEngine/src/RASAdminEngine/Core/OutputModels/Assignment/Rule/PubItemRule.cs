/*
 * A published item rule: the constructor installs a PubItemCriteria behind the base criteria
 * field, and the typed Criteria property casts it back. It keeps the base legacy defaults
 * unchanged.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;

namespace RASAdminEngine.Core.OutputModels.Assignment.Rule
{
    public class PubItemRule : BaseRule
    {
        /// <summary>
        /// PubItem rule criteria
        /// </summary>
        [FormatTableView(System.UInt32.MaxValue, 0)]
        public PubItemCriteria Criteria { get { return (PubItemCriteria)m_Criteria; } internal set { m_Criteria = value; } }
        
        public PubItemRule():base()
        {
            Criteria = new PubItemCriteria();
        }

        internal override string GetObjectTableDesc()
        {
            return "PubItem Rule";
        }
    }
}
