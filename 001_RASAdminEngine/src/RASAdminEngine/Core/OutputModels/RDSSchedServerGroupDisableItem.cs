/*
 * Disable schedule item that exposes the end time and the disable action stored by the base class.
 */
using System;
using System.Management.Automation.Runspaces;

namespace RASAdminEngine.Core.OutputModels
{
    public class RDSSchedServerGroupDisableItem : RDSSchedItem
    {
        /// <summary>
        /// Derived, not stored: a start of 10:00 and an end of 10:15 give 900. An end before the
        /// start gives a negative value.
        /// </summary>
        public double DurationInSecs { get { return (m_EndDateTime - StartDateTime).TotalSeconds; } }
        public DateTime EndDateTime { get { return m_EndDateTime; } internal set { m_EndDateTime = value; } }
        public DisableAction DisableAction{ get { return m_DisableAction; } internal set { m_DisableAction = value; } }

        internal override string GetObjectTableDesc()
        {
            return "RDS Scheduler (Disable)";
        }
    }

}
