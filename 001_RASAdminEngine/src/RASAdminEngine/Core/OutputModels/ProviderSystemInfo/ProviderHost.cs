/*
 * Describes one virtual desktop host reported by a provider. Serialize reads the raw values from
 * the host's XML node and then derives the public State and Connection from them. Templates always
 * get a template state and connection. For ordinary desktops, State starts from the converted
 * power state and the deploy agent's status can override it, while Connection comes from the raw
 * connection code. A Session is kept only when the node has a Session child. Otherwise it is set
 * to null.
 */
using System.Xml;
using System.Management.Automation;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels.ProviderSystemInfo
{
    public class ProviderHost : RASBaseGenericObj
    {
        public string Name { get; internal set; }
        public string Server { get; internal set; } /*FQDN*/
        public VDIHostState State { get; internal set; }
    
        public VDIHostConn Connection { get; internal set; }
        public string TemplateName { get; internal set; }
        public uint TemplateID { get; internal set; }
        public HostSessionType TemplateType { get; internal set; }
        public string User { get; internal set; }
        public string IP { get; internal set; }
        public string HostID { get; internal set; }
        public uint ProviderID { get; internal set; }
        public string ServiceStartTime { get; internal set; }  
        public string SystemBootTime { get; internal set; }
        public uint UnhandledExceptions { get; internal set; }
        public VDIRDPSession Session { get; internal set; }
        /// <summary>
        /// Stays Standard until a LogLevel value is loaded.
        /// </summary>
        public RASLogLevel LogLevel { get; internal set; } = RASLogLevel.Standard;
        public bool IsMaintenance { get; internal set; }
        public bool IsTemplate { get; internal set; }
        public AgentState AgentState { get; internal set; }

        //internal is fine with Get-
        internal bool m_IsAgentConn { get; set; }
        internal uint m_PowerState { get; set; }
        internal uint m_HostConn { get; set; }

        public ProviderHost() : base()
        {
            Session = new VDIRDPSession();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // These calls pass no trailing flag, unlike the MFA models.
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "VDIGuestName");
            IP = RASSerialize.Property(IP, bLoad, ref parentNode, "VDIGuestIP");
            User = RASSerialize.Property(User, bLoad, ref parentNode, "VDIGuestLastUser");
            TemplateName = RASSerialize.Property(TemplateName, bLoad, ref parentNode, "VDIGuestTmpltName");
            TemplateID = RASSerialize.Property(TemplateID, bLoad, ref parentNode, "VDIGuestTmpltID");
            TemplateType = RASSerialize.Property(TemplateType, bLoad, ref parentNode, "IsRDSHMode");
            Server = RASSerialize.Property(Server, bLoad, ref parentNode, "FQDN");
            HostID = RASSerialize.Property(HostID, bLoad, ref parentNode, "VDIGuestGuid");
            ProviderID = RASSerialize.Property(ProviderID, bLoad, ref parentNode, "ServerID");
            AgentState = RASSerialize.Property(AgentState, bLoad, ref parentNode, "VDIGuestDR");
            m_PowerState = RASSerialize.Property(m_PowerState, bLoad, ref parentNode, "VDIGuestState");
            // The raw value goes through VDIHostOSStateToVMPowerStateConverter before the switch
            // below reads it, so the cases 1, 2 and 3 apply to the converted value.
            m_PowerState = VDIHostOSStateToVMPowerStateConverter.ConvertToVDIHostState(m_PowerState);
            IsTemplate = RASSerialize.Property(IsTemplate, bLoad, ref parentNode, "VDIGuestTmplt");
            IsMaintenance = RASSerialize.Property(IsMaintenance, bLoad, ref parentNode, "VDIGuestMaintenance");
            m_IsAgentConn = RASSerialize.Property(m_IsAgentConn, bLoad, ref parentNode, "VDIGuestAgntConn");
            m_HostConn = RASSerialize.Property(m_HostConn, bLoad, ref parentNode, "VDIGuestConnection");
            ServiceStartTime = RASSerialize.Property(ServiceStartTime, bLoad, ref parentNode, "StartTime");
            SystemBootTime = RASSerialize.Property(SystemBootTime, bLoad, ref parentNode, "BootTime");
            UnhandledExceptions = RASSerialize.Property(UnhandledExceptions, bLoad, ref parentNode, "CrashCount");
            LogLevel = RASSerialize.Property(LogLevel, bLoad, ref parentNode, "LogLevel");

            // Session becomes null when the node has no Session child, so code that reads Session
            // must check for null first.
            XmlNode sessionNode = parentNode.SelectSingleNode("Session");
            if (sessionNode != null)
                Session.Serialize(bLoad, ref sessionNode);
            else
                Session = null;

            // For templates, the power and agent values are ignored. Maintenance mode wins over
            // the plain template state.
            if (IsTemplate)
            {
                if (IsMaintenance)
                    State = VDIHostState.MaintenanceMode;
                else
                    State = VDIHostState.RASTemplate;
            }
            else
            {
                //Desktop power state
                switch (m_PowerState)
                {
                    // Any converted power value other than 1, 2 or 3 leaves the state Unknown.
                    case 1:
                        State = VDIHostState.On;
                        break;
                    case 2:
                        State = VDIHostState.Off;
                        break;
                    case 3:
                        State = VDIHostState.Paused;
                        break;
                    default:
                        State = VDIHostState.Unknown;
                        break;
                }

                //Deploy Agent overrides Power State for desktops
                //Deploy Agent overrides Agentless for desktops
                switch (AgentState)
                {
                    // These agent states upgrade the state only when the desktop is on and the
                    // agent is connected. For example, power 1 with m_IsAgentConn false stays On.
                    // Agent states not listed here keep the power-derived state.
                    case AgentState.NeedsUpdate:
                    case AgentState.OK:
                    case AgentState.NeedsDowngrade:
                        if (m_PowerState == 1 && m_IsAgentConn)
                            State = VDIHostState.OnAgentConnected;
                        break;
                    case AgentState.NeedsSysprep:
                        State = VDIHostState.Cloning;
                        break;
                    case AgentState.SysPrepInProgress:
                        State = VDIHostState.Personalizing;
                        break;
                    case AgentState.CloningFailed:
                        State = VDIHostState.FailedToCreate;
                        break;
                }
            }

            //Connection
            if (IsTemplate)
            {
                // Templates report RASTemplate as their connection whatever the raw connection
                // code is.
                Connection = VDIHostConn.RASTemplate;
            }
            else
            {
                // Only the codes 0, 4, 8 and 12 are recognised. Any other code, for example 5,
                // maps to Unknown.
                if (m_HostConn == 0)
                    Connection = VDIHostConn.Disconnected;
                else if (m_HostConn == 4)
                    Connection = VDIHostConn.Preparing;
                else if (m_HostConn == 8)
                    Connection = VDIHostConn.Waiting;
                else if (m_HostConn == 12)
                    Connection = VDIHostConn.Connected;
                else
                    Connection = VDIHostConn.Unknown;
            }
        }

        //Formatting functions - provide default implementations
        internal override string GetObjectTableDesc() { return NoTableDesc(); }
    }
} //namespace
