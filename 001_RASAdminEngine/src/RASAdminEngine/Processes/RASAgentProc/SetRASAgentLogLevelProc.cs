/*
 * Changes the log level of agents for a limited duration. For each agent the base class reports,
 * OnValidAgentFound sends the level, the duration and the port through StatusProcessHelper. The
 * command returns nothing.
 */
using System.Management.Automation;
using System.Net.Mime;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RASAgentProc
{
    public class SetRASAgentLogLevelProcModel : BaseRASAgentLogProcModel
    {
        [Parameter(Mandatory = true)]
        public RASLogLevel LogLevel { get; set; }

        /// <summary>
        /// Measured in seconds: the default 43200 is 12 hours, and the maximum 259200 is 72 hours.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(0, 259200)]
        public int DurationInSec { get; set; } = 43200;
    }

    public class SetRASAgentLogLevelProc : BaseRASAgentLogProc<SetRASAgentLogLevelProcModel>
    {
        public SetRASAgentLogLevelProc(Context context)
            : base(context)
        {
        }

        protected override void OnValidAgentFound(RASAgentInfo agent, string server, uint port)
        {
            StatusProcessHelper.UpdateLogLevel(agent.ServerType, server, InputModel.LogLevel, InputModel.DurationInSec, port);
        }

        protected override dynamic BeginProcess()
        {
            base.BeginProcess();
            // Runs after base.BeginProcess has returned, and sets the model's DurationInSec to 0
            // for any level other than Verbose or Extended.
            if (InputModel.LogLevel != RASLogLevel.Verbose && InputModel.LogLevel != RASLogLevel.Extended)
                InputModel.DurationInSec = 0;

            return null;
        }

        protected override string GetStateName()
        {
            return "Updating";
        }
    }
}
