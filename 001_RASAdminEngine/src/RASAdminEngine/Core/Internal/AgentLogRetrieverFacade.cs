/*
 * Fetches agent log archives through a per-facade record of servers already handled.
 * RetrieveLogFilesArchive builds a LoggedServer key from the agent's server type and name and
 * skips the agent if that key is already listed. Otherwise it picks a retriever by status object
 * type, runs it, and only then records the key. LoggedServer serves only as that key, and its
 * serialization members throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Services;
using RASAdminEngine.Processes.AgentProc;
namespace RASAdminEngine.Core.Internal
{
    internal class LoggedServer: RASSerilazableObj
    {
        public RASServerType serverType
        {
            get;
            internal set;
        }

        public String server
        {
            get;
            internal set;
        }

        internal LoggedServer(RASServerType serverType, String server)
        {
            this.serverType = serverType;
            this.server = server;
        }

        internal override string GetObjectTableDesc()
        {
            throw new NotSupportedException();
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            throw new NotSupportedException();
        }

        internal override bool SerializeObject(
            IRemoteSettings session,
            bool bLoad,
            ref System.Xml.XmlDocument xmlDoc,
            ref uint objId,
            ref uint objSiteId,
            ref bool bLock,
            ref string error,
            System.Xml.XmlDocument xmlAdminDoc = null,
            bool hasPerSiteSett = false,
            bool comingFromNewProc = false)
        {
            throw new NotSupportedException();
        }
    }

    internal class AgentLogRetrieverFacade
    {
        /// <summary>
        /// Keys of servers whose logs this facade has already fetched; entries are only ever added.
        /// </summary>
        private readonly List<LoggedServer> loggedServers;
        private readonly StatusProcessHelper processHelper;
        private readonly IRemoteSettings remoteSettings;
        private readonly RetrieveAgentLogProc retrieveAgentLogProc;

        /// <summary>
        /// Calls GetInputModel on every access rather than caching the model.
        /// </summary>
        private RetrieveAgentLogProcModel InputModel => retrieveAgentLogProc.GetInputModel();

        public AgentLogRetrieverFacade(
            StatusProcessHelper processHelper,
            RetrieveAgentLogProc retrieveAgentLogProc,
            IRemoteSettings remoteSettings)
        {
            this.loggedServers = new List<LoggedServer>();
            this.processHelper = processHelper;
            this.remoteSettings = remoteSettings;
            this.retrieveAgentLogProc = retrieveAgentLogProc;
        }

        internal string RetrieveLogFilesArchive(RASAgentInfo agent)
        {
            var serverInfo = new LoggedServer(agent.ServerType, agent.GetAgentServerName());

            // List.Contains compares with Equals as defined for LoggedServer's type. A skipped
            // agent yields an empty string instead of a path.
            if (loggedServers.Contains(serverInfo))
            {
                return string.Empty;
            }

            var logRetriever = this.CreateLogRetrieverForAgent(agent);
            var result = logRetriever.RetrieveLogFilesArchive();

            // The key is recorded only after retrieval returns, so an exception leaves the server
            // unrecorded and a later call tries it again.
            loggedServers.Add(serverInfo);

            return result;
        }

        private AgentLogRetriever CreateLogRetrieverForAgent(RASAgentInfo agent)
        {
            // Chooses by GetStatusObjType cast to RASServerType, while the file name uses
            // agent.ServerType. HALB devices get a retriever that also takes remoteSettings as its
            // IStringCODEC for the password; every other type uses the generic retriever.
            switch ((RASServerType)agent.GetStatusObjType())
            {
                case RASServerType.HALBDevice:
                    return new HALBLogRetriever(
                        agent,
                        processHelper,
                        InputModel,
                        remoteSettings);

                default:
                    return new AgentLogRetrieverImpl(
                        agent,
                        processHelper,
                        InputModel);
            }
        }
    }
}
