/*
 * A client policy rule whose constructor installs a ClientPolicyCriteria, so the typed Criteria
 * property's cast of the base field succeeds.
 */
using System;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;

namespace RASAdminEngine.Core.OutputModels.Assignment.Rule
{
    public class ClientPolicyRule : BaseRule
    {
        /// <summary>
        /// Client policy rule criteria
        /// </summary>
        [FormatTableView(UInt32.MaxValue, 0)]
        public ClientPolicyCriteria Criteria { get { return (ClientPolicyCriteria)m_Criteria; } internal set { m_Criteria = value; } }

        public ClientPolicyRule():base()
        {
            Criteria = new ClientPolicyCriteria();
        }

        internal override string GetObjectTableDesc()
        {
            return "Client Policy Rule";
        }

        /// <summary>
        /// After the base reset, the OS filter is switched on and FillAllValues is called with true
        /// on its allowed OS set.
        /// </summary>
        internal override void FillLegacyDefaults()
        {
            base.FillLegacyDefaults();

            Criteria.OSs.Enabled = true;
            Criteria.OSs.AllowedOSes.FillAllValues(true);
        }
    }
}
