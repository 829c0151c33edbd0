/*
 * Reboot schedule item that exposes the base class's enforce-on-inactive, drain-mode and
 * force-after values. Only EnforceOnInactive has a public setter; the others are set internally.
 */
using System.Management.Automation.Runspaces;

namespace RASAdminEngine.Core.OutputModels
{
    public class RDSSchedServerRebootItem : RDSSchedItem
    {
        public bool EnforceOnInactive { get { return m_EnforceOnInactive; } set { m_EnforceOnInactive = value; } }
        public bool DrainMode { get { return m_DrainMode; } internal set { m_DrainMode = value; } }  
        public uint ForceRebootAfterSecs { get { return m_ForceRebootAfterSecs; } internal set { m_ForceRebootAfterSecs = value; } }

        internal override string GetObjectTableDesc()
        {
            return "RDS Scheduler (Reboot)";
        }
    }
}
