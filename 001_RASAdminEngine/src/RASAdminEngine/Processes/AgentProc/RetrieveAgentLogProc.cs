/*
 * Retrieves agent log archives. The model resolves the optional FilePath into a directory and file
 * name during validation. The process overrides OnValidAgentFound to fetch an archive for each
 * agent through AgentLogRetrieverFacade and store non-empty paths in lstLogPaths. BeginProcess
 * runs the base BeginProcess and then returns those collected paths, zipping them first when the
 * logon type is RestAPI or WebConsole.
 */
using System;
using System.Management.Automation;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Internal;

namespace RASAdminEngine.Processes
{
    namespace AgentProc
    {

        public class RetrieveAgentLogProcModel : BaseAgentLogProcModel
        {
            /// <summary>
            /// Both fields are written through ref arguments in ValidateInputModel and are null
            /// until it has run.
            /// </summary>
            internal string strLogsDir = null;
            internal string strLogsFilename = null;
            [Parameter(
            Mandatory = false)]
            [ValidateNotNullOrEmpty]
            [FilePath(".log", ".txt", ".zip")]
            public string FilePath { get; set; }

            /// <summary>
            /// The archive path is checked before base validation, so a bad path throws before any
            /// base rule is evaluated.
            /// </summary>
            public override bool ValidateInputModel()
            {
                string strMessage = null;

                // Given a default directory, a file-name template, the caller's FilePath and
                // ".zip", the helper fills strLogsDir, strLogsFilename and strMessage. A false
                // return is rethrown with the helper's message.
                if (!ProcessHelpers.ValidateArchiveFilePath("%AllUsersProfile%\\ExampleVendor\\RASLogs\\", "<ServerType>_<ServerName>_DebugLog.zip", FilePath, ref strLogsDir, ref strLogsFilename, ref strMessage, ".zip"))
                {
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_MESSAGE, strMessage);
                }

                // A message left after success is only informational and goes to verbose output.
                // The model reaches the session through ParentProcess.
                if (!string.IsNullOrEmpty(strMessage)) ParentProcess.GetSession().Log(strMessage, LogLevel.Verbose);

                return base.ValidateInputModel();
            }
        }

        [SignalRCommand(Verb.Retrieve, Nouns.AgentLog, typeof(RetrieveAgentLogProc), typeof(RetrieveAgentLogProcModel), APIVersion.v5)]
        public class RetrieveAgentLogProc : BaseRASAgentLogProc<RetrieveAgentLogProcModel>
        {
            private readonly RASFiles lstLogPaths;
            private readonly AgentLogRetrieverFacade agentLogRetriever;

            public RetrieveAgentLogProc(Context context) : base(context, RASServerType.All)
            {
                lstLogPaths = new RASFiles();
                // The facade is handed the status helper, this process and the session.
                // GetInputModel gives internal code access to the validated model, including the
                // resolved directory and file name.
                agentLogRetriever = new AgentLogRetrieverFacade(StatusProcessHelper, this, CurrentSession);
            }

            internal RetrieveAgentLogProcModel GetInputModel()
            {
                return InputModel;
            }

            protected override void OnValidAgentFound(RASAgentInfo agent)
            {
                // A null agent is treated as an internal parameter failure instead of being
                // skipped.
                if (agent == null) throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
                RetrieveAgentLogs(agent);
            }

            private void RetrieveAgentLogs(RASAgentInfo agent)
            {
                var pathToRetrievedArchive = agentLogRetriever.RetrieveLogFilesArchive(agent);
                SaveRetrievedArchivePathToList(pathToRetrievedArchive);
            }

            private void SaveRetrievedArchivePathToList(string pathToArchive)
            {
                // A null or empty path adds nothing, so the returned list holds only archives that
                // were actually produced.
                if (!String.IsNullOrEmpty(pathToArchive))
                {
                    lstLogPaths.Add(pathToArchive);
                }
            }

            protected override Object BeginProcess()
            {
                base.BeginProcess();

                // Other logon types get only the path list, with no zip created.
                if (GetContext().LogonType is LogonType.RestAPI or LogonType.WebConsole) // the REST controllers log on as WebConsole
                    GetSession().ZipFolder(lstLogPaths.CreateZipPath("RASAgentLogs"));

                return lstLogPaths;
            }

            /// <summary>
            /// Supplies the state label that the base log process asks for.
            /// </summary>
            protected override string GetStateName()
            {
                return "Retrieving";
            }
        }
    }
}
