/*
 * Fetches agent log archives into a file path built from the input model. The abstract base stores
 * the agent, the helper and the input model, then builds the target path from the log directory
 * and a file-name template. The two subclasses pass that path to different StatusProcessHelper
 * calls: one for ordinary agents, one for HALB devices, which also needs the device password. Both
 * return the path they wrote to.
 */
using System;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.AgentProc;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core.Internal
{
    internal abstract class AgentLogRetriever
    {
        protected readonly RetrieveAgentLogProcModel inputModel;
        protected readonly StatusProcessHelper processHelper;
        protected readonly RASAgentInfo agent;

        protected readonly String logsFilePath;

        public abstract string RetrieveLogFilesArchive();

        protected AgentLogRetriever(
            RASAgentInfo agent,
            StatusProcessHelper processHelper,
            RetrieveAgentLogProcModel inputModel)
        {
            this.inputModel = inputModel;
            this.processHelper = processHelper;
            this.agent = agent;
            // inputModel has to be assigned before this call, because GetLogsFilePath and
            // FormatLogFileName both read it.
            this.logsFilePath = this.GetLogsFilePath(agent);
        }

        protected string GetLogsFilePath(RASAgentInfo agent)
        {
            // This is plain concatenation with no separator added, so strLogsDir needs a trailing
            // separator for the file to land inside that directory.
            return this.inputModel.strLogsDir + this.FormatLogFileName(agent);
        }

        /// <summary>
        /// Fills the &lt;ServerName&gt; and &lt;ServerType&gt; placeholders in strLogsFilename.
        /// Listed server types get a short code; any other type uses its enum name. For example,
        /// the template "&lt;ServerName&gt;_&lt;ServerType&gt;.zip" with server "srv1" of type
        /// Gateway gives "srv1_GW.zip".
        /// </summary>
        protected string FormatLogFileName(RASAgentInfo agent)
        {
            string strServerType;
            switch (agent.ServerType)
            {
                case RASServerType.ConnectionBroker:
                    strServerType = "RED";
                    break;
                case RASServerType.Provider:
                    strServerType = "VDI";
                    break;
                case RASServerType.RDSHost:
                    strServerType = "TS";
                    break;
                case RASServerType.HALBDevice:
                    strServerType = "HALB";
                    break;
                case RASServerType.Gateway:
                    strServerType = "GW";
                    break;
                case RASServerType.Guest:
                    strServerType = "Guest";
                    break;
                case RASServerType.Enrollment:
                    strServerType = "ES";
                    break;
                default:
                    strServerType = agent.ServerType.ToString();
                    break;
            }

            return this.inputModel.strLogsFilename.Replace("<ServerName>", agent.GetAgentServerName())
                                                  .Replace("<ServerType>", strServerType);
        }
    }

    internal class AgentLogRetrieverImpl: AgentLogRetriever
    {
        public AgentLogRetrieverImpl(
            RASAgentInfo agent,
            StatusProcessHelper processHelper, 
            RetrieveAgentLogProcModel inputModel)
            : base(agent, processHelper, inputModel)
        {

        }

        public override string RetrieveLogFilesArchive()
        {
            // The last two arguments say whether all agent logs are wanted and whether the input
            // model named a FilePath.
            processHelper.GetLogFile(
                agent.ServerType,
                agent.GetAgentServerName(),
                logsFilePath,
                agent.GetAgentPort(),
                inputModel.IsAllAgentLogs(),
                !string.IsNullOrEmpty(inputModel.FilePath));

            return logsFilePath;
        }
    }

    internal class HALBLogRetriever: AgentLogRetriever
    {
        private readonly IStringCODEC stringCODEC;

        public HALBLogRetriever(
            RASAgentInfo agent,
            StatusProcessHelper processHelper,
            RetrieveAgentLogProcModel inputModel,
            IStringCODEC stringCODEC)
            : base(agent, processHelper, inputModel)
        {
            this.stringCODEC = stringCODEC;
        }

        public override string RetrieveLogFilesArchive()
        {
            processHelper.GetHALBLogFile(
                agent.GetAgentServerName(), 
                GetHALBDevicePassword(),
                logsFilePath);

            return logsFilePath;
        }

        /// <summary>
        /// The HALB settings ID is the agent's m_IdInt shifted right by 16 bits, so only the upper
        /// bits count: 0x00030005 gives 3.
        /// </summary>
        private HALBSettings GetHALBSettings()
        {
            return (HALBSettings)this.processHelper.GetListObjByID(
                RASObject.HALB,
                (agent.m_IdInt >> 16), 
                false,
                false);
        }

        private String GetHALBDevicePassword()
        {
            var halbSettings = GetHALBSettings();
            // Decodes the stored device password with stringCODEC through GetPasswordReturnNull.
            return halbSettings.Password.GetPasswordReturnNull(stringCODEC);
        }
    }
}
