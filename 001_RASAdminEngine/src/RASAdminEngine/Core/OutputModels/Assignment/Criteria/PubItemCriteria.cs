/*
 * Published item criteria that exposes the base access mode and the devices and themes filters.
 * The accessors pass straight through to the base fields, so replacing Devices here replaces what
 * the base Serialize and BaseRule.FillLegacyDefaults use.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria
{
    public class PubItemCriteria : BaseCriteria
    {
        [FormatTableView(5, 18)]
        public AccessType Access
        {
            get { return m_Access; }
            internal set { m_Access = value; }
        }

        [FormatTableView( System.UInt32.MaxValue, 0)]
        public DevicesCriteria Devices
        {
            get { return m_Devices; }
            internal set { m_Devices = value; }
        }

        [FormatTableView(System.UInt32.MaxValue, 0)]
        public ThemesCriteria Themes
        {
            get { return m_Themes; }
            internal set { m_Themes = value; }
        }

        internal override string GetObjectTableDesc()
        {
            return "PubItem Criteria";
        }
    }
}
