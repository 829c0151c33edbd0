/*
 * Downloads agent log archives into zip files and returns their paths. Validate turns FilePath, or
 * the default directory and filename template, into strLogsDir and strLogsFilename.
 * OnValidAgentFound handles each agent the base class reports: it fills the filename placeholders,
 * asks StatusProcessHelper to fetch the log to that path, and records the path. BeginProcess runs
 * the base processing and then returns the collected paths.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.RASAgentProc
{
    public class RetrieveRASAgentLogProcModel : BaseRASAgentLogProcModel
    {
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public string FilePath { get; set; }

        /// <summary>
        /// Written through ref by Validate, so Validate must run before any OnValidAgentFound call
        /// reads them.
        /// </summary>
        internal string strLogsDir = null;
        internal string strLogsFilename = null;

        public override bool Validate()
        {
            string warnMsg = null;

            // On failure, warnMsg becomes the exception message. On success, a non-empty warnMsg
            // is logged only at Verbose level.
            if (!ProcessHelpers.ValidateZipFilePath("%AllUsersProfile%\\ExampleVendor\\RASLogs\\", "<ServerName>_<ServerType>_Logs_<Timestamp>.zip", FilePath, ref strLogsDir, ref strLogsFilename, ref warnMsg))
            {
                throw new RASOperationException(warnMsg, RASErrorCategory.InvalidResult);
            }
            else
            {
                if (!String.IsNullOrEmpty(warnMsg))
                    ParentProcess.GetSession().Log(warnMsg, LogLevel.Verbose);
            }

            return true;
        }
    }

    public class RetrieveRASAgentLogProc : BaseRASAgentLogProc<RetrieveRASAgentLogProcModel>
    {
        private readonly List<string> lstLogPaths;
        private List<string> servers;

        public RetrieveRASAgentLogProc(Context context)
            : base(context)
        {
            lstLogPaths = new List<string>();
            servers = new List<string>();
        }

        protected override void OnValidAgentFound(RASAgentInfo agent, string server, uint port)
        {
            // Replaces the three placeholders with the agent's server, its server type name, and
            // the local time formatted as dd-MM-yyyy_HH-mm-ss. A template without placeholders
            // passes through unchanged.
            var strLogsFilename = InputModel.strLogsFilename
                .Replace("<ServerName>", agent.Server)
                .Replace("<ServerType>", agent.ServerType.ToString())
                .Replace("<Timestamp>", String.Format("{0:dd-MM-yyyy_HH-mm-ss}", DateTime.Now));
            
            // Plain string concatenation, so strLogsDir must already end with a path separator, as
            // the default directory does.
            var fullFilePath = InputModel.strLogsDir + strLogsFilename;
            // With ServerType All, only one archive is fetched per server and later agents on the
            // same server are skipped. With a specific type, no duplicate check is made.
            bool createFolder = InputModel.ServerType == RASLogSrvType.All;
            if (createFolder && servers.Contains(server))
                return;
            
            StatusProcessHelper.GetLogFile(agent.ServerType, server, fullFilePath, port, createFolder, !String.IsNullOrEmpty(InputModel.FilePath));
            
            // Both lists are updated only after GetLogFile returns, so a throwing download is
            // neither recorded nor deduplicated.
            lstLogPaths.Add(fullFilePath);
            servers.Add(server);
        }

        protected override dynamic BeginProcess()
        {
            base.BeginProcess();
            // The paths are returned in the order the agents were handled.
            return lstLogPaths;
        }

        protected override string GetStateName()
        {
            return "Retrieving";
        }
    }
}
