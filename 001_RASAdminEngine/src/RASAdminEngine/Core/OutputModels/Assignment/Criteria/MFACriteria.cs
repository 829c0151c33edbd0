using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria
{
    /// <summary>
    /// MFA Criteria object
    /// </summary>
    public class MFACriteria : BaseCriteria
    {
        /// <summary>
        /// Access type enum 
        /// </summary>
        public AccessType Access
        {
            get { return m_Access; }
            internal set { m_Access = value; }
        }

        /// <summary>
        /// List of Devices criteria entry
        /// </summary>
        public DevicesCriteria Devices
        {
            get { return m_Devices; }
            internal set { m_Devices = value; }
        }
        
        internal override string GetObjectTableDesc()
        {
            return "MFA Criteria";
        }
    }
}
