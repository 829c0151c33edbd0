/*
 * Removes agent log files for each agent that passes the base class filtering, with its
 * StatusProcessHelper built for all server types. When ServerType is All, a server name already
 * cleared in this run is skipped, so a machine reached through several agent entries is cleared
 * once; for a specific type every agent is passed on.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;

namespace RASAdminEngine.Processes.AgentProc
{
    [SignalRCommand("Clear", "AgentLog", typeof(ClearAgentLogProc), typeof(BaseAgentLogProcModel), APIVersion.v5)]
    public class ClearAgentLogProc : BaseRASAgentLogProc<BaseAgentLogProcModel>
    {
        /// <summary>
        /// Names of servers already cleared in this run; consulted only when ServerType is All.
        /// </summary>
        private readonly List<string> servers;
        public ClearAgentLogProc(RASAdminEngine.Core.Context context) :
                base(context, RASServerType.All)
        {
            servers = new List<string>();
        }

        protected override void OnValidAgentFound(RASAdminEngine.Core.OutputModels.RASAgentInfo agent)
        {
            if (agent == null) throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            bool isAllAgentLogs = InputModel.IsAllAgentLogs();
            //If we retrieved agents logs for all servers, when server is clear stop retrieve the same server again.
            if (isAllAgentLogs && servers.Contains(agent.GetAgentServerName())) return;
            
            // isAllAgentLogs is passed through so the helper knows whether every log type is being
            // removed.
            StatusProcessHelper.RemoveLogFile(agent.ServerType, agent.GetAgentServerName(), agent.GetAgentPort(), isAllAgentLogs);
            // Added only after RemoveLogFile returns, so if it throws the name stays out and a
            // later entry for the same server is tried again.
            servers.Add(agent.GetAgentServerName());
        }

        protected override string GetStateName()
        {
            return "Clearing";
        }
    }
}
