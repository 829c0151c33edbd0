/*
 * Holds the live status of one RDS server: PreferredPA, session and connection counts, IP address,
 * and logon and UPD states. Serialize handles the base status first. Then, only for a server of
 * RDS type whose verification succeeded, it reads the counters and the AgentInfo child. From
 * AgentInfo it turns the packed numeric IP into dotted text and decodes the agent flag word
 * through GetLoginStatus and GetUPDStatus. CompareToValues and GetHashCode order and hash
 * instances by these values.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class RDSSysInfo : ServerStatusInfo, IComparable<RDSSysInfo>
    {
        #region Peroperties
        public String PreferredPA { get; internal set; }
        public UInt32 ActiveSessions { get; internal set; }
        public UInt32 DisconnectedSessions { get; internal set; }
        public UInt32 ActiveConnections { get; internal set; }
        public String IP { get; internal set; }
        public SessionLoginStatus LoginStatus {get; internal set; }
        public SessionUPDStatus UPDStatus {get; internal set; }
        #endregion

        #region Abstract implementation
        public RDSSysInfo() 
            : base()
        {
            // On a fresh instance both states start as Disabled and stay that way when Serialize
            // skips the AgentInfo read.
            LoginStatus = SessionLoginStatus.Disabled;
            UPDStatus = SessionUPDStatus.Disabled;
        }

        internal override UInt32 GetDBTableID()
        {
            return 1;
        }

        internal override UInt32 GetStatusObjType()
        {
            return 1;
        }

        internal override String GetObjectTableDesc()
        {
            return "RDS Status System Information";
        }

        /// <summary>
        /// Keeps only bits 16 to 19 of the flag word (mask 0xF0000) and matches the result by exact
        /// equality. Either drain flag or the pending scheduled reboot gives DrainMode, and the
        /// disable flag gives Disabled. Any other masked value gives Enabled.
        /// </summary>
        internal SessionLoginStatus GetLoginStatus(UInt32 agentflags)
        {
            switch ((ARIFFlags)(agentflags & 0xF0000u))
            {
                case ARIFFlags.ARIF_LOGON_DRAINUNTILRESTART:
                case ARIFFlags.ARIF_LOGON_DRAIN:
                case ARIFFlags.ARIF_SCHED_REBOOT_PENDING:
                    return SessionLoginStatus.DrainMode;
                case ARIFFlags.ARIF_LOGON_DISABLE: return SessionLoginStatus.Disabled;
                default: 
                    return SessionLoginStatus.Enabled;
            }
        }

        /// <summary>
        /// Keeps bits 21 to 23 (mask 0xE00000) and matches by exact equality. Only the enabled and
        /// disabled flags map to Enabled and Disabled; any other masked value gives NotSupported.
        /// </summary>
        internal SessionUPDStatus GetUPDStatus(UInt32 agentflags)
        {
            switch ((ARIFFlags)(agentflags & 0xE00000u))
            {
                case ARIFFlags.ARIF_UPD_ENABLED: return SessionUPDStatus.Enabled;
                case ARIFFlags.ARIF_UPD_DISABLED: return SessionUPDStatus.Disabled;
                default: 
                    return SessionUPDStatus.NotSupported;
            }
        }

        /// <summary>
        /// Abstract implementation of serialization
        /// </summary>
        /// <param name="bLoad"> Indicates to save or load data from xml document in memory </param>
        /// <param name="parentNode"> Pointer to reference to node which contains the first level data </param>
        internal override void Serialize(Boolean bLoad, ref XmlNode parentNode)
        {
            // Base status is handled first. The checks below then read ServerType and m_Verified,
            // which this class never sets itself.
            base.Serialize(bLoad, ref parentNode);
            // Return if this is not a RDS server
            if (this.ServerType != RASServerType.RDS) return;

            // If verification was successful then only get the session information
            if (m_Verified)
            {
                ActiveSessions = RASSerialize.Property<UInt32>(ActiveSessions, bLoad, ref parentNode, "ActiveSessions", false);
                DisconnectedSessions = RASSerialize.Property<UInt32>(DisconnectedSessions, bLoad, ref parentNode, "DiscSessions", false);
                ActiveConnections = RASSerialize.Property<UInt32>(ActiveConnections, bLoad, ref parentNode, "ActConn", false);
                PreferredPA = RASSerialize.Property<String>(PreferredPA, bLoad, ref parentNode, "ConnPA", false);

                // AgentInfo is optional. When it is absent, IP, LoginStatus and UPDStatus keep
                // their current values.
                var AgenInfoNode = parentNode.SelectSingleNode("AgentInfo");
                if (AgenInfoNode != null)
                {
                    UInt32 IP = 0;
                    IP = RASSerialize.Property<UInt32>(IP, bLoad, ref AgenInfoNode, "IPInUse", false);
                    System.Net.IPAddress Addr = new System.Net.IPAddress(IP);
                    this.IP = Addr.ToString();

                    // One flag word feeds both decoders, and each decoder looks at its own
                    // separate bit range.
                    UInt32 AgentFlags = 0;
                    AgentFlags = RASSerialize.Property<UInt32>(AgentFlags, bLoad, ref AgenInfoNode, "AgentFlags", false);
                    LoginStatus = GetLoginStatus(AgentFlags);
                    UPDStatus = GetUPDStatus(AgentFlags);
                }
            }
        }

        /// <summary>
        /// After the base and type checks, values are compared in this order: PreferredPA, the
        /// three counters, IP, login status, then UPD status. Null strings compare as empty.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            var result = base.CompareToValues(other);
            if (result != 0) return result;


            if (!(other is RDSSysInfo)) return CompareTypes(other);

            var _other = (RDSSysInfo)other;

            string s1 = PreferredPA ?? String.Empty;
            string s2 = _other.PreferredPA ?? String.Empty;
            result = s1.CompareTo(s2);
            if (result != 0) return result;

            result = ActiveSessions.CompareTo(_other.ActiveSessions);
            if (result != 0) return result;

            result = DisconnectedSessions.CompareTo(_other.DisconnectedSessions);
            if (result != 0) return result;

            result = ActiveConnections.CompareTo(_other.ActiveConnections);
            if (result != 0) return result;

            result = (IP ?? String.Empty).CompareTo(_other.IP ?? String.Empty);
            if (result != 0) return result;

            result = LoginStatus.CompareTo(_other.LoginStatus);
            if (result != 0) return result;

            result = UPDStatus.CompareTo(_other.UPDStatus);
            return result;
        }

        /// <summary>
        /// XOR of the same values that CompareToValues uses, with null strings hashed as empty.
        /// </summary>
        public override int GetHashCode()
        {
            string s = PreferredPA ?? String.Empty;
            return base.GetHashCode() ^
                s.GetHashCode() ^
                ActiveSessions.GetHashCode() ^
                ActiveConnections.GetHashCode() ^
                DisconnectedSessions.GetHashCode() ^
                (IP ?? String.Empty).GetHashCode() ^
                LoginStatus.GetHashCode() ^
                UPDStatus.GetHashCode();
        }

        /// <summary>
        /// Typed entry point that defers to the base comparison.
        /// </summary>
        public int CompareTo(RDSSysInfo other)
        {
            return base.CompareTo(other);
        }
        #endregion
    }
}
