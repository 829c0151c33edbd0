/*
 * Logon hours criteria that makes the base devices and themes filters public; the access mode
 * stays internal, and the base class still serializes every filter.
 */
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria
{
    public class LogonHoursCriteria : BaseCriteria
    {
        public DevicesCriteria Devices
        {
            get { return m_Devices; }
            internal set { m_Devices = value; }
        }

        public ThemesCriteria Themes
        {
            get { return m_Themes; }
            internal set { m_Themes = value; }
        }
        
        internal override string GetObjectTableDesc()
        {
            return "Logon Hours Criteria";
        }
    }
}
