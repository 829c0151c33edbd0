/*
 * Sets the log level on agents. The model validates the level and an optional duration in seconds,
 * which defaults to 43200 (12 hours). The process overrides OnValidAgentFound: HALB devices are
 * switched on or off through EnableHALBLog, and every other type gets UpdateLogLevel with the
 * level, duration and agent port.
 */
using System.Management.Automation;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASBase = RASAdminEngine.Core.OutputModels.RASBase;

namespace RASAdminEngine.Processes
{
    namespace AgentProc
    {

        public class SetAgentLogLevelProcModel : BaseAgentLogProcModel
        {
            [Parameter(
                Mandatory = true)]
            public RASLogLevel LogLevel { get; set; }

            /// <summary>
            /// Accepted values are 3600 to 259200 (1 to 72 hours). Zero is also accepted unless the
            /// level is Verbose.
            /// </summary>
            [Parameter(
                Mandatory = false)]
            public uint DurationInSec { get; set; } = 43200;

            public override bool ValidateInputModel()
            {
                // None is rejected for every server type except HALBDevice, where it means turning
                // logging off.
                if (LogLevel == RASLogLevel.None && ServerType != RASLogSrvType.HALBDevice)
                {
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_LOG_LEVEL_ONLY_SUPPORTED_FOR_SERVER_TYPE, LogLevel, RASLogSrvType.HALBDevice);
                }

                // For example, Verbose with 0 gives 0 < 3600 and Verbose is true, so it throws the
                // plain range message. Info with 0 passes. Info with 100 throws the message
                // variant that also offers the alternative.
                if ((DurationInSec < 3600 || DurationInSec > 259200) && (DurationInSec != 0 || LogLevel == RASLogLevel.Verbose))
                {
                    if (LogLevel == RASLogLevel.Verbose)
                        throw new RASAttributeValidationException(ResourceName.IDS_DURATIONINSEC_NOT_BETWEEN_RANGE, 3600, 259200);
                    else
                        throw new RASAttributeValidationException(ResourceName.IDS_DURATIONINSEC_NOT_BETWEEN_RANGE_OR_NEVER, 3600, 259200);
                }
                return base.ValidateInputModel();
            }
        }

        [SignalRCommand(Verb.Set, Nouns.AgentLogLevel, typeof(SetAgentLogLevelProc), typeof(SetAgentLogLevelProcModel), APIVersion.v5)]
        public class SetAgentLogLevelProc : BaseRASAgentLogProc<SetAgentLogLevelProcModel>
        {
            public SetAgentLogLevelProc(IContext context) : base(context, RASServerType.All)
            {
            }

            protected override void OnValidAgentFound(RASAgentInfo agent)
            {
                if (agent == null) throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

                if (InputModel.ServerType == RASLogSrvType.HALBDevice)
                {
                    // HALB gets only an on/off flag from LogLevel != None, and DurationInSec is
                    // not used for it.
                    StatusProcessHelper.EnableHALBLog(agent.SiteId, agent.m_IdInt, InputModel.LogLevel != RASLogLevel.None);
                }
                else
                {
                    // The agent's server type is converted to its UInt32 form and cast back to
                    // RASServerType before being passed on with the agent's name and port.
                    StatusProcessHelper.UpdateLogLevel((RASServerType)RASBase.RASTypeHelper.GetUInt32FromRASServerType(agent.ServerType), agent.GetAgentServerName(), InputModel.LogLevel, InputModel.DurationInSec, agent.GetAgentPort());
                }
            }

            /// <summary>
            /// Supplies the state label that the base log process asks for.
            /// </summary>
            protected override string GetStateName()
            {
                return "Updating";
            }
        }
    }
}
