/*
 * Reboot schedule item for server groups that publicly exposes the CompleteIn seconds the base
 * item stores and serializes.
 */
using System.Management.Automation.Runspaces;

namespace RASAdminEngine.Core.OutputModels
{
    public class RDSSchedGroupRebootItem : RDSSchedServerRebootItem
    {
        public uint CompleteRebootInSecs { get { return m_CompleteRebootInSecs; } internal set { m_CompleteRebootInSecs = value; } } // Option defined on UI as "CompleteIn"

    }
}
