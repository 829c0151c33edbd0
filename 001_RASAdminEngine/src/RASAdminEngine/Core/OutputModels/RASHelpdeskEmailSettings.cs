/*
 * Exposes the help desk enabled flag and email from the inherited system settings. It reuses their
 * Serialize unchanged and only overrides the table description.
 */
using RASAdminEngine.Core.OutputModels.Core;

namespace RASAdminEngine.Core.OutputModels
{
    public class RASHelpdeskEmailSettings : InternalRASSystemSettings
    {
        public bool HelpDeskEnabled
        {
            get => m_HelpDeskEnabled;
            internal set => m_HelpDeskEnabled = value;
        }

        public string HelpDeskEmail
        {
            get => m_HelpDeskEmail;
            internal set => m_HelpDeskEmail = value;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Email Settings";
        }
    }
}
