/*
 * Gathers RAS agent records, either looked up by server name, site and server type or taken from
 * piped-in agent objects, and hands each usable one to a subclass hook.
 * BaseRASAgentLogProc.BeginProcess picks the source from the parameter set and throws when nothing
 * is found. It then skips agent types that have no logs and agents whose state rules out log
 * access before calling OnValidAgentFound. Errors raised by the hook are logged as warnings for
 * that agent, so the loop goes on with the rest. Subclasses supply the verb used in messages
 * through GetStateName, and the server type for the shared StatusProcessHelper.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.AgentProc
{
    /// <summary>
    /// Input for agent log commands: the Server set filters by server, site and type, while the
    /// Input set carries agent objects from the pipeline.
    /// </summary>
    public class BaseAgentLogProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false, ParameterSetName = ParameterSetNameServer, Position = 0), ValidateServer]
        public string Server { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = ParameterSetNameServer, Position = 1), ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        /// <summary>
        /// Defaults to All, which IsAllAgentLogs tests; BeginProcess casts it by numeric value to
        /// RASServerType for the lookups.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = ParameterSetNameServer)]
        public RASLogSrvType ServerType { get; set; } = RASLogSrvType.All;

        [Parameter(Mandatory = true, ParameterSetName = ParameterSetNameInput, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public RASAgentInfo[] InputObject
        {
            get; set;
        }

        /// <summary>
        /// When no set can be resolved the Server set is used, so a bare call reaches the lookup
        /// branch with Server empty.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return ParameterSetNameServer;
        }

        /// <summary>
        /// True when ServerType is All, whether left at the default or given explicitly;
        /// ClearAgentLogProc uses it to decide whether to skip servers already handled.
        /// </summary>
        internal bool IsAllAgentLogs()
        {
            return ServerType == RASLogSrvType.All;
        }
    }

    public abstract class BaseRASAgentLogProc<TInputModel> : BaseProcess<TInputModel> where TInputModel : BaseAgentLogProcModel
    {
        /// <summary>
        /// Built once per process with the subclass's server type and used both by the lookup here
        /// and by the subclass hooks.
        /// </summary>
        internal StatusProcessHelper StatusProcessHelper;

        protected abstract string GetStateName();

        public BaseRASAgentLogProc(IContext context, RASServerType serverType)
                : base(context)
        {
            StatusProcessHelper = new StatusProcessHelper(CurrentSession, serverType);
        }

        /// <summary>
        /// Returns null in every path that completes; all output is through logs and the side
        /// effects of OnValidAgentFound.
        /// </summary>
        protected override object BeginProcess()
        {
            List<RASAgentInfo> agentInforList = new List<RASAgentInfo>();
            switch (InputModel.ParameterSetName)
            {
                case ParameterSetNameServer:
                    //Validation of InputModel.Server when it's not null/empty happens in the model.
                    if (string.IsNullOrEmpty(InputModel.Server))
                    {
                        // With no server named, agents of the given type in SiteId are listed into
                        // agentInforList.
                        StatusProcessHelper.GetListOfAgentInfo(agentInforList, (RASServerType)InputModel.ServerType, InputModel.SiteId);
                    }
                    else
                    {
                        // Looks up the named server with an empty name filter and the same type
                        // and site.
                        StatusProcessHelper.GetAgentInfoByServerAndName(agentInforList, InputModel.SiteId, InputModel.Server, "", (RASServerType)InputModel.ServerType);
                    }
                    break;
                case ParameterSetNameInput:
                    // Piped objects are used as given, with the state they had when they were
                    // produced.
                    agentInforList = InputModel.InputObject.ToList();
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
                           ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // An empty list is an error, not a silent no-op; with Server empty and ServerType All
            // the message parameter is "for ServerType: All".
            if (agentInforList.Count == 0)
            {
                string rasSesrver = !string.IsNullOrEmpty(InputModel.Server) ? $"for Server: {InputModel.Server}" : $"for ServerType: {InputModel.ServerType.ToString()}";
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidResult, 
                          ResourceName.IDS_FAILED_TO_RETRIEVE_RAS_AGENT_INFORMATION, rasSesrver);
            }

            foreach (var agentInfo in agentInforList)
            {
                // Pool, template, site and guest entries are skipped; the warning appears only for
                // a single-agent run so bulk runs are not flooded with it.
                if (IsNotSupportedAgentType(agentInfo.ServerType))
                {
                    // Give a warning if user explicitly required to retrive the snapshot of the servertype that's not supported yet.
                    if (agentInforList.Count == 1)
                        CurrentSession.Log($"{GetStateName()} RAS agent logs of '{agentInfo.ServerType}' is not supported yet!", LogLevel.Warning);
                    continue;
                }

                // Agents in a state that rules out log access are skipped with a warning naming
                // the state.
                if (!IsStateValidToRetrieveLog(agentInfo.AgentState))
                {
                    CurrentSession.Log($"{GetStateName()} RAS '{agentInfo.ServerType}({agentInfo.GetAgentServerName()})' agent logs failed because its state is '{agentInfo.m_AgentState}'.", LogLevel.Warning);
                    continue;
                }

                // Catching here keeps one failing agent from stopping the others; only the
                // exception message is kept in the warning.
                try
                {
                    OnValidAgentFound(agentInfo);
                }
                catch (Exception ex)
                {
                    CurrentSession.Log($"{GetStateName()} RAS agent logs for '{agentInfo.GetAgentServerName()}' [{agentInfo.ServerType}] failed. Error: {ex.Message}", LogLevel.Warning);
                }
            }
            return null;
        }

        #region Helper functions
        /// <summary>
        /// Returns true for the eight pool, template, site and guest types, which carry no agent
        /// logs.
        /// </summary>
        private bool IsNotSupportedAgentType(RASServerType serverType)
        {
            //each pool and templete has no agent log info yet.
            return serverType == RASServerType.RDSHostPool ||
                   serverType == RASServerType.VDIHostPool ||
                   serverType == RASServerType.AVDHostPool ||
                   serverType == RASServerType.RDSTemplate ||
                   serverType == RASServerType.VDITemplate ||
                   serverType == RASServerType.AVDTemplate ||
                   serverType == RASServerType.Site ||
                   serverType == RASServerType.Guest;
        }

        /// <summary>
        /// Only the eleven listed failure or unused states return false; NeedsUpdate,
        /// DisabledFromSettings and any state not listed return true.
        /// </summary>
        private bool IsStateValidToRetrieveLog(AgentState agentState)
        {
            switch (agentState)
            {
                case AgentState.ConnectionFailed:
                case AgentState.NotApplied:
                case AgentState.NotInUse:
                case AgentState.NoDevices:
                case AgentState.Unavailable:
                case AgentState.NonRAS:
                case AgentState.Invalid:
                case AgentState.Unknown:
                case AgentState.NotVerified:
                case AgentState.ServerDeleted:
                case AgentState.Disconnected:
                    return false;
                case AgentState.NeedsUpdate:
                case AgentState.DisabledFromSettings:
                    return true;
                default:
                    return true;
            }
        }
        #endregion

        /// <summary>
        /// No-op by default, so a subclass that does not override it only gets the filtering and
        /// warnings.
        /// </summary>
        protected virtual void OnValidAgentFound(RASAdminEngine.Core.OutputModels.RASAgentInfo agent)
        {
        }
    }
}
