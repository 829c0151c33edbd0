/*
 * Reports the runtime status of an AVD host pool on top of the generic agent information. The
 * pool's internal AVD status overrides the agent state whenever that status is known.
 * PostSerialize loads the matching host pool by ID and copies its internal status in.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AVDHostPoolStatus : RASAgentInfo
    {
        [FormatTableView(4, 18)]
        public string Name { get { return m_ServerName; } internal set { m_ServerName = value; } }
        /// <summary>
        /// Unknown is also the default, so until PostSerialize finds the pool, the base agent state
        /// is shown.
        /// </summary>
        [FormatTableView(5, 30)]
        public AgentState AgentState { get { return AVDInternalStatus.Status != AgentState.Unknown ? AVDInternalStatus.Status : m_AgentState; } }
        [FormatTableView(6, 30)]
        public AVDBrokenReason? BrokenReason
        {
            // Only a Broken internal status carries a reason; every other status yields null.
            get
            {
                if (AVDInternalStatus.Status != AgentState.Broken)
                    return null;
                return AVDInternalStatus.BrokenReason;
            }
        }
        internal AVDInternalStatus AVDInternalStatus { get; set; }

        public AVDHostPoolStatus()
        {
            AVDInternalStatus = new AVDInternalStatus();
        }
        internal override uint GetStatusObjType()
        {
            return 65;
        }
        internal override string GetObjectTableDesc()
        {
            return "AVD Host Pool Status Information";
        }
        internal override void PostSerialize(IRemoteSettings session)
        {
            ListsProcessHelper processHelper = new ListsProcessHelper(session);
            // If no pool with this ID exists, the default internal status remains.
            AVDHostPool hostPool = (AVDHostPool)processHelper.GetListObjByID(RASObject.AVDHostPool, m_IdInt, false, false, 0u, true);
            if (hostPool != null)
                AVDInternalStatus = hostPool.AVDInternalStatus;
        }
    }
}
