/*
 * Models the runtime status of an RDS host. Serialize first lets the server status base fill the
 * common fields, then reads session counts, broker, IP and package statuses for verified RDS
 * hosts. It then decodes the agent flag bits into login, UPD and pending-schedule states. Two
 * subclasses reuse this and also load the host's sessions, stamping each one (and, in one case,
 * each of its applications) with the host's ID. AppPackageStatus and RDSHostSessionApp are the
 * element types those lists hold.
 */
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// A single package's registration state, read from PackageName and RegistrationStatus.
    /// </summary>
    public class AppPackageStatus : RASBaseGenericObj
    {
        public string Name { get; internal set; }

        public AppPackageRegistrationStatus Status { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "Application Package Statuses";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "PackageName", true);
            Status = RASSerialize.Property(Status, bLoad, ref parentNode, "RegistrationStatus", true);
        }
    }

    public class RDSHostSysInfo : ServerStatusInfo
    {
        public string PreferredBroker { get; internal set; }

        public uint ActiveSessions { get; internal set; }

        public uint DisconnectedSessions { get; internal set; }

        public uint ActiveConnections { get; internal set; }

        public string IP { get; internal set; }

        public SessionLoginStatus LoginStatus { get; internal set; }

        public SessionUPDStatus UPDStatus { get; internal set; }

        public PendingScheduleType PendingSchedule { get; internal set; }

        public List<AppPackageStatus> AppPackageStatuses { get; internal set; }

        public string Location { get; internal set; }
        public RDSHostSysInfo()
            : base()
        {
            // These defaults remain when the host is not verified or has no AgentInfo node,
            // because then Serialize never decodes flags.
            LoginStatus = SessionLoginStatus.Disabled;
            UPDStatus = SessionUPDStatus.Disabled;
            PendingSchedule = PendingScheduleType.None;
            AppPackageStatuses = new List<AppPackageStatus>();
        }

        internal override uint GetStatusObjType()
        {
            return (uint)RASServerType.RDSHost;
        }

        internal override string GetObjectTableDesc()
        {
            return "RDS Host Status System Information";
        }

        internal SessionLoginStatus GetLoginStatus(uint agentflags)
        {
            // Only the logon bits count, and the switch needs an exact match. A masked value not
            // listed here, 0 included, reports Enabled.
            ARIFFlags flagValue = (ARIFFlags)(agentflags & (uint)ARIFFlags.ARIF_LOGON_MASK);
            switch (flagValue)
            {
                case ARIFFlags.ARIF_LOGON_DRAIN:
                    return SessionLoginStatus.DrainMode;
                case ARIFFlags.ARIF_LOGON_DIRIB:
                // Both of these flag values map to the same DrainUntilReboot state.
                case ARIFFlags.ARIF_LOGON_DRAINUNTILRESTART:
                    return SessionLoginStatus.DrainUntilReboot;
                case ARIFFlags.ARIF_LOGON_DISABLE:
                    return SessionLoginStatus.Disabled;
            }
            return SessionLoginStatus.Enabled;
        }

        internal PendingScheduleType GetPendingSchedule(uint agentflags)
        {
            // An agent needing an update reports no pending schedule, whatever its flags say.
            if (m_AgentState == AgentState.NeedsUpdate)
                return PendingScheduleType.None;

            uint AgentFlags = agentflags & (uint)ARIFFlags.ARIF_LOGON_MASK;
            // The drain bit is tested first, so flags with both drain and scheduled-shutdown set
            // yield Reboot, not Shutdown.
            if ((AgentFlags & (uint)ARIFFlags.ARIF_LOGON_DRAIN) == (uint)ARIFFlags.ARIF_LOGON_DRAIN)//Priority to Drain
                return PendingScheduleType.Reboot;
            // The shutdown bit is tested on the unmasked flags, since it lies outside the logon
            // mask.
            if ((agentflags & (uint)ARIFFlags.ARIF_SCHED_SHUTDOWN_PENDING) == (uint)ARIFFlags.ARIF_SCHED_SHUTDOWN_PENDING)//Priority to Shutdown
                return PendingScheduleType.Shutdown;
            // The agent state is read as it stands when this runs; Serialize calls this only after
            // base.Serialize.
            if (m_AgentState == AgentState.RASScheduleInProgress)
                return PendingScheduleType.DisabledState;

            return PendingScheduleType.None;

        }


        internal SessionUPDStatus GetUPDStatus(uint agentflags)
        {
            // Anything other than the exact enabled or disabled UPD value, including 0, falls
            // through to NotSupported.
            ARIFFlags flagValue = (ARIFFlags)(agentflags & (uint)ARIFFlags.ARIF_UPD_MASK);
            switch (flagValue)
            {
                case ARIFFlags.ARIF_UPD_ENABLED:
                    return SessionUPDStatus.Enabled;
                case ARIFFlags.ARIF_UPD_DISABLED:
                    return SessionUPDStatus.Disabled;
            }
            return SessionUPDStatus.NotSupported;
        }
        internal override void SerializeAgentInfo(bool bLoad, ref XmlNode AgentInfoNode)
        {
            base.SerializeAgentInfo(bLoad, ref AgentInfoNode);
            // LogLevel is an inherited property; this type adds it to the agent-info fields the
            // base handles.
            LogLevel = RASSerialize.Property(LogLevel, bLoad, ref AgentInfoNode, "LogLevel", false);
        }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            // For other server types only the base fields are handled. Subclass Serialize methods
            // still continue after this return.
            if (ServerType != RASServerType.RDSHost)
                return;

            // The detail fields are read only for verified hosts, and otherwise keep their current
            // values.
            if (m_Verified)
            {
                RASSerialize.List(AppPackageStatuses, bLoad, ref parentNode, "PackagesRegistrationStatuses/Status0");
                ActiveSessions = RASSerialize.Property(ActiveSessions, bLoad, ref parentNode, "ActiveSessions", false);
                DisconnectedSessions = RASSerialize.Property(DisconnectedSessions, bLoad, ref parentNode, "DiscSessions", false);
                ActiveConnections = RASSerialize.Property(ActiveConnections, bLoad, ref parentNode, "ActConn", false);
                PreferredBroker = RASSerialize.Property(PreferredBroker, bLoad, ref parentNode, "ConnPA", false);
                IP = RASSerialize.Property(IP, bLoad, ref parentNode, "AgentIP", false);
                XmlNode agentInfoNode = parentNode.SelectSingleNode("AgentInfo");
                if (agentInfoNode != null)
                {
                    // The flags start at 0 and are filled from AgentFlags. All three statuses are
                    // then derived from that single value.
                    uint agentFlags = 0;
                    agentFlags = RASSerialize.Property(agentFlags, bLoad, ref agentInfoNode, "AgentFlags", false);
                    LoginStatus = GetLoginStatus(agentFlags);
                    UPDStatus = GetUPDStatus(agentFlags);
                    PendingSchedule = GetPendingSchedule(agentFlags);
                }
            }
            // Location lies outside the verified check, so it is filled for unverified hosts too.
            // It is always handled in load mode, whatever bLoad is.
            Location = RASSerialize.Property(Location, true, ref parentNode, "Location", false);
        }
    }
    /// <summary>
    /// Host status plus the host's RDP sessions.
    /// </summary>
    public class RDSHostSysInfoSession : RDSHostSysInfo
    {
        public List<RDPSession> Sessions { get; internal set; }

        public RDSHostSysInfoSession()
            : base()
        {
            Sessions = new List<RDPSession>();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            // Sessions come from repeated Session0 elements, and each is then tagged with this
            // host's m_IdInt so it can be tied back to its server.
            RASSerialize.List(Sessions, bLoad, ref parentNode, "Session0");
            foreach (RDPSession session in Sessions)
            {
                session.ServerID = m_IdInt;
            }
        }
    }
    public class RDSHostSysInfoSessionApp : RDSHostSysInfo
    {
        public List<RDSHostSessionApp> Sessions { get; internal set; }

        public RDSHostSysInfoSessionApp()
            : base()
        {
            Sessions = new List<RDSHostSessionApp>();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            // The same session loading as above, but each session also carries its published
            // applications.
            RASSerialize.List(Sessions, bLoad, ref parentNode, "Session0");
            foreach (RDSHostSessionApp session in Sessions)
            {
                session.ServerID = m_IdInt;
                // Each application inherits its session's ServerID, which was itself just set from
                // the host.
                if (session.Applications != null && session.Applications.Count > 0)
                {
                    foreach (ServerAppInfo appInfo in session.Applications)
                    {
                        appInfo.ServerID = session.ServerID;
                    }
                }
            }
        }
    }
    /// <summary>
    /// An RDP session extended with the published items it runs, read from repeated PubItems/item_0
    /// elements after the base session fields.
    /// </summary>
    public class RDSHostSessionApp : RDPSession
    {
        public List<ServerAppInfo> Applications { get; internal set; }

        public RDSHostSessionApp()
        {
            Applications = new List<ServerAppInfo>();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            RASSerialize.List(Applications, bLoad, ref parentNode, "PubItems/item_0");
        }
    }
}
