/*
 * Clears RAS agent log files on each agent the base class accepts. It reuses the base loop
 * unchanged, supplying only the per-agent action and the "Clearing" verb for warnings.
 */
using System;
using System.Management.Automation;
using System.Collections.Generic;
using RASAdminEngine.Core;
using RASAdminEngine.Core.NativeMethods;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RASAgentProc
{
    public class ClearRASAgentLogProc : BaseRASAgentLogProc<BaseRASAgentLogProcModel>
    {
        /// <summary>
        /// Hosts already cleared in this process. When ServerType is All, a host is cleared once
        /// even if several of its agents are listed, and RemoveLogFile is then called with isAll
        /// set.
        /// </summary>
        List<string> servers;

        public ClearRASAgentLogProc(Context context)
            : base(context)
        {
            servers = new List<string>();
        }

        protected override void OnValidAgentFound(RASAgentInfo agent, String server, UInt32 port)
        {
            bool isAll = InputModel.ServerType == RASLogSrvType.All;

            if (isAll && servers.Contains(server)) return;

            StatusProcessHelper.RemoveLogFile(agent.ServerType, server, port, isAll);
            servers.Add(server);
        }

        /// <summary>
        /// Runs the base loop and returns null, so the command writes no output object.
        /// </summary>
        protected override object BeginProcess()
        {
            base.BeginProcess();
            return null;
        }

        protected override string GetStateName()
        {
            return "Clearing";
        }
    }
}
