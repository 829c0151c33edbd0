/*
 * Works out which RAS agents a log command applies to, then walks them and hands each usable
 * agent, with the host and port to contact, to a hook that derived processes override.
 * BeginProcess fills the model's m_lstAgents in one of two ways: by querying StatusProcessHelper
 * for the Server parameter set, or by copying the piped-in agent objects. It throws if the list is
 * empty, then filters by server type and agent state before calling OnValidAgentFound. Derived
 * classes supply GetStateName, whose verb starts every warning, and do the real work in
 * OnValidAgentFound. A failure for one agent is logged and does not stop the loop.
 */
using System;
using System.Management.Automation;
using System.Collections.Generic;
using RASAdminEngine.Core;
using RASAdminEngine.Core.NativeMethods;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using System.Linq;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.RASAgentProc
{
    public class BaseRASAgentLogProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 0)]
        [RASAdminEngine.Core.Attributes.ValidateLength(1, 255)]
        public String Server { get; set; }
        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [RASAdminEngine.Core.Attributes.ValidateRange((uint)1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }
        /// <summary>
        /// Defaults to All, so with no Server every agent type is listed. The value is cast to
        /// RASServerType when querying, and an enum cast maps by numeric value, so each
        /// RASLogSrvType member is read as the RASServerType with the same number.
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = false)]
        public RASLogSrvType ServerType { get; set; } = RASLogSrvType.All;
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        public RASAgentInfo[] InputObject { get; set; }

        /// <summary>
        /// Working list built by BeginProcess and replaced on each call, so it only holds the
        /// agents of the current invocation.
        /// </summary>
        internal List<RASAgentInfo> m_lstAgents { get; set; }

        public override String DefaultParameterSetName()
        {
            return "Server";
        }

        public override bool Validate()
        {
            return true;
        }
    }

    public abstract class BaseRASAgentLogProc<TInputModel> : BaseProcess<TInputModel>
        where TInputModel : BaseRASAgentLogProcModel
    {
        /// <summary>
        /// Created from CurrentSession in the constructor and shared with derived classes for their
        /// per-agent calls.
        /// </summary>
        internal StatusProcessHelper StatusProcessHelper;
        /// <summary>
        /// Verb such as "Clearing" placed at the start of each warning logged during the agent
        /// loop.
        /// </summary>
        protected abstract string GetStateName();

        public BaseRASAgentLogProc(Context context)
            : base(context)
        {
            StatusProcessHelper = new StatusProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            InputModel.m_lstAgents = new List<RASAgentInfo>();
            switch (InputModel.ParameterSetName)
            {
                case "Server":
                    // An empty Server lists every agent of the chosen type in the site, while a
                    // named Server looks up only that server's agents.
                    if(String.IsNullOrEmpty(InputModel.Server))
                    {
                        StatusProcessHelper.GetListOfAgentInfo(InputModel.m_lstAgents, (RASServerType)InputModel.ServerType, InputModel.SiteId);
                    }
                    else
                    {
                        StatusProcessHelper.GetAgentInfoByServerAndName(InputModel.m_lstAgents, InputModel.SiteId, InputModel.Server, "", (RASServerType)InputModel.ServerType);
                    }
                    break;
                case "InputObject":
                    InputModel.m_lstAgents = InputModel.InputObject.ToList();
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
            // Reached for both parameter sets, so an empty pipeline array also throws. The message
            // names the Server when one was given, otherwise the ServerType.
            if (InputModel.m_lstAgents.Count == 0)
            {
                String additional = !String.IsNullOrEmpty(InputModel.Server) ? "for Server: " + InputModel.Server : "for ServerType: " + InputModel.ServerType;
                throw new RASOperationException("Failed to retrieve RAS Agent information - " + additional + ".", RASErrorCategory.InvalidResult);
            }

            foreach (var tmpAgent in InputModel.m_lstAgents)
            {
                // These agent types are skipped. The warning is only logged when the list holds a
                // single agent, so a request for one such server gets a message, while in a batch
                // they are passed over silently.
                if (tmpAgent.ServerType == RASServerType.VDITemplate || tmpAgent.ServerType == RASServerType.Site
                    || tmpAgent.ServerType == RASServerType.Guest || tmpAgent.ServerType == RASServerType.PC)
                {
                    if (InputModel.m_lstAgents.Count == 1)
                        CurrentSession.Log($"{GetStateName()} RAS agent logs of '{tmpAgent.ServerType}' is not supported yet!", LogLevel.Warning);
                    continue;
                }

                try
                {
                    // Only agents in the OK or NeedsUpdate state reach the hook; any other state
                    // is skipped with a warning.
                    if (tmpAgent.AgentState != AgentState.OK && tmpAgent.AgentState != AgentState.NeedsUpdate)
                    {
                        CurrentSession.Log($"{GetStateName()} RAS agent logs of '{tmpAgent.ServerType}' is not supported yet!", LogLevel.Warning);
                        continue;
                    }

                    String server = tmpAgent.Server;
                    UInt32 port = 0;
                    // Gateways take their port from the text after the first ':' in
                    // GatewayTCPSock, e.g. "gw01:443" gives 443. Without a ':' IndexOf returns -1,
                    // so the whole string is parsed, and non-numeric text throws into the catch
                    // below. Every other type keeps port 0.
                    if (tmpAgent.ServerType == RASServerType.Gateway)
                    {
                        GWSysInfo gwAgent = (GWSysInfo)tmpAgent;
                        String strPortId = gwAgent.GatewayTCPSock.Substring(gwAgent.GatewayTCPSock.IndexOf(':') + 1);
                        port = Convert.ToUInt32(strPortId);
                    }
                    else if(tmpAgent.ServerType == RASServerType.VDIHost)
                    {
                        // VDI hosts are reached through their VDIAgent name instead of the Server
                        // field.
                        server = ((VDIHostSysInfo)tmpAgent).VDIAgent;
                    }

                    OnValidAgentFound(tmpAgent, server, port);
                }
                catch (Exception e)
                {
                    // Cast, parse and hook errors all land here, so one bad agent does not stop
                    // the remaining ones.
                    CurrentSession.Log($"{GetStateName()} RAS agent logs for '{tmpAgent.Server}' [{tmpAgent.ServerType}] failed. Error: {e.Message}", LogLevel.Warning);
                }
            }
            return null;
        }

        /// <summary>
        /// The default does nothing; derived commands override it to act on each agent that passed
        /// the filters.
        /// </summary>
        protected virtual void OnValidAgentFound(RASAgentInfo agent, String server, UInt32 port)
        { }
    }
}
