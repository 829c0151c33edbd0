/*
 * Models one VDI guest as its host reports it: identity, last user and client IP, template,
 * service and boot times, crash count, log level and an optional RDP session. Serialize reads the
 * raw XML fields into public and internal properties. It then derives the public State and
 * Connection enums from the internal flags and codes, so those two hold their default enum values
 * until Serialize has run. CompareToValues and GetHashCode then work on the resulting values.
 */
using System;
using System.Xml;
using Newtonsoft.Json;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDIHostGuest : RASBaseGenericObj, IComparable<VDIHostGuest>
    {
        #region Public Properties

        public string Name { get; internal set; }
        public string Server { get; internal set; }
        public VDIGuestState State { get; internal set; }
        public VDIGuestConn Connection { get; internal set; }
        public string TemplateName { get; internal set; }
        public string User { get; internal set; }
        public string IP { get; internal set; }
        public string VDIGuestID { get; internal set; }
        public UInt32 VDIHostID { get; internal set; }

        public string ServiceStartTime { get; internal set; }
        public string SystemBootTime { get; internal set; }
        public UInt32 UnhandledExceptions { get; internal set; }

        public RASLogLevel LogLevel { get; internal set; } = RASLogLevel.Standard;
        /// <summary>
        /// The constructor creates an empty session, but Serialize replaces it with null whenever
        /// the XML has no Session child, so every reader must check for null.
        /// </summary>
        public VDIRDPSession Session { get; internal set; }

        #endregion

        /// <summary>
        /// Raw values read from XML. They feed the State and Connection mapping at the end of
        /// Serialize and serve as the last tie-breakers in CompareToValues.
        /// </summary>
        internal bool m_IsMaintenance { get; set; }
        internal bool m_IsTemplate { get; set; }
        internal bool m_IsAgentConn { get; set; }
        internal UInt32 m_State { get; set; }
        internal UInt32 m_GuestDR { get; set; }
        internal UInt32 m_GuestConn { get; set; }

        public VDIHostGuest()
        {
            Session = new VDIRDPSession();
        }

        /// <summary>
        /// Runs the same steps whether loading or saving, passing bLoad to each
        /// RASSerialize.Property call. The State and Connection mapping at the end runs in both
        /// directions and is recomputed from the internal fields.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Name = RASSerialize.Property<string>(Name, bLoad, ref parentNode, "VDIGuestName", false);
            IP = RASSerialize.Property<string>(IP, bLoad, ref parentNode, "VDIGuestLastClientIP", false);
            User = RASSerialize.Property<string>(User, bLoad, ref parentNode, "VDIGuestLastUser", false);
            TemplateName = RASSerialize.Property<string>(TemplateName, bLoad, ref parentNode, "VDIGuestTmpltName", false);
            Server = RASSerialize.Property<string>(Server, bLoad, ref parentNode, "FQDN", false);
            VDIGuestID = RASSerialize.Property<string>(VDIGuestID, bLoad, ref parentNode, "VDIGuestGuid", false);
            VDIHostID = RASSerialize.Property<UInt32>(VDIHostID, bLoad, ref parentNode, "ServerID", false);

            m_State = RASSerialize.Property<UInt32>(m_State, bLoad, ref parentNode, "VDIGuestState", false);
            m_IsTemplate = RASSerialize.Property<bool>(m_IsTemplate, bLoad, ref parentNode, "VDIGuestTmplt", false);
            m_IsMaintenance = RASSerialize.Property<bool>(m_IsMaintenance, bLoad, ref parentNode, "VDIGuestMaintenance", false);
            m_GuestDR = RASSerialize.Property<UInt32>(m_GuestDR, bLoad, ref parentNode, "VDIGuestDR", false);
            m_IsAgentConn = RASSerialize.Property<bool>(m_IsAgentConn, bLoad, ref parentNode, "VDIGuestAgntConn", false);
            m_GuestConn = RASSerialize.Property<UInt32>(m_GuestConn, bLoad, ref parentNode, "VDIGuestConnection", false);
            ServiceStartTime = RASSerialize.Property<string>(ServiceStartTime, bLoad, ref parentNode, "StartTime", false);
            SystemBootTime = RASSerialize.Property<string>(SystemBootTime, bLoad, ref parentNode, "BootTime", false);
            UnhandledExceptions = RASSerialize.Property<UInt32>(UnhandledExceptions, bLoad, ref parentNode, "CrashCount", false);
            LogLevel = RASSerialize.Property<RASLogLevel>(LogLevel, bLoad, ref parentNode, "LogLevel", false);

            // Session serializes into its own child node. If that node is absent in either
            // direction, Session becomes null instead of staying an empty object.
            XmlNode sessionNode = parentNode.SelectSingleNode("Session");
            if (sessionNode != null)
                Session.Serialize(bLoad, ref sessionNode);
            else
                Session = null;

            // The template flags take priority over every other code. A template in maintenance is
            // MaintenanceMode, and any other template is RASTemplate, whatever m_GuestDR or
            // m_State hold.
            if (m_IsTemplate && m_IsMaintenance)
            {
                State = VDIGuestState.MaintenanceMode;
            }
            else if (m_IsTemplate && !m_IsMaintenance)
            {
                State = VDIGuestState.RASTemplate;
            }
            else if (m_GuestDR == 0)
            {
                // When m_GuestDR is 0, the power code decides. For example, m_State 1 with
                // m_IsAgentConn true gives OnAgentConnected and without an agent gives On; 2 gives
                // Off, 3 gives Paused, and any other value gives Unknown.
                if (m_State == 1)
                {
                    if (m_IsAgentConn)
                        State = VDIGuestState.OnAgentConnected;
                    else
                        State = VDIGuestState.On;
                }
                else if (m_State == 2)
                {
                    State = VDIGuestState.Off;
                }
                else if (m_State == 3)
                {
                    State = VDIGuestState.Paused;
                }
                else
                {
                    State = VDIGuestState.Unknown;
                }
            }
            else if (m_GuestDR == 7)
            {
                // A nonzero m_GuestDR overrides the power state: 7 gives Cloning, 8 gives
                // Personalizing, 9 gives FailedToCreate, and any other nonzero code gives Unknown.
                State = VDIGuestState.Cloning;
            }
            else if (m_GuestDR == 8)
            {
                State = VDIGuestState.Personalizing;
            }
            else if (m_GuestDR == 9)
            {
                State = VDIGuestState.FailedToCreate;
            }
            else
            {
                State = VDIGuestState.Unknown;
            }

            // Connection follows the same template priority. For other guests only the codes 0, 4,
            // 8 and 12 are recognised, so a code such as 6 yields Unknown.
            if (m_IsTemplate)
            {
                Connection = VDIGuestConn.RASTemplate;
            }
            else
            {
                if (m_GuestConn == 0)
                    Connection = VDIGuestConn.Disconnected;
                else if (m_GuestConn == 4)
                    Connection = VDIGuestConn.Preparing;
                else if (m_GuestConn == 8)
                    Connection = VDIGuestConn.Waiting;
                else if (m_GuestConn == 12)
                    Connection = VDIGuestConn.Connected;
                else
                    Connection = VDIGuestConn.Unknown;
            }
        }

        /// <summary>
        /// Each string is coalesced to empty before hashing. The XOR covers the names, times, IDs,
        /// user, IP, State, Connection, LogLevel and crash count. It leaves out the base hash,
        /// Session, VDIHostID and the internal raw fields.
        /// </summary>
        public override int GetHashCode()
        {
            // These are causing null reference exceptions when trying to get hash of empty objects (Mostly templates for Nutanix VDIs)
            string user = User ?? string.Empty;
            string ip = IP ?? string.Empty;
            string name = Name ?? string.Empty;
            string templName = TemplateName ?? string.Empty;
            string serverName = Server ?? string.Empty;
            string guestId = VDIGuestID ?? string.Empty;
            string serviceStart = ServiceStartTime ?? string.Empty;
            string systemBoot = SystemBootTime ?? string.Empty;
            return
                serverName.GetHashCode() ^ serviceStart.GetHashCode() ^
                systemBoot.GetHashCode() ^ name.GetHashCode() ^
                State.GetHashCode() ^ Connection.GetHashCode() ^ user.GetHashCode() ^
                ip.GetHashCode() ^ templName.GetHashCode() ^ guestId.GetHashCode()
                ^ LogLevel.GetHashCode() ^ UnhandledExceptions.GetHashCode();
        }

        /// <summary>
        /// After the base values and a type check, the fields are compared in a fixed order and the
        /// first difference is returned. string.Compare treats null as less than any string, so a
        /// guest with no Name sorts before named guests.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int result = base.CompareToValues(other);
            if (result != 0) return result;
            if (!(other is VDIHostGuest)) return CompareTypes(other);
            VDIHostGuest otherGuest = (VDIHostGuest)other;

            result = string.Compare(Name, otherGuest.Name);
            if (result != 0) return result;
            result = string.Compare(Server, otherGuest.Server);
            if (result != 0) return result;
            result = State.CompareTo(otherGuest.State);
            if (result != 0) return result;
            result = Connection.CompareTo(otherGuest.Connection);
            if (result != 0) return result;
            result = string.Compare(TemplateName, otherGuest.TemplateName);
            if (result != 0) return result;
            result = string.Compare(User, otherGuest.User);
            if (result != 0) return result;
            result = string.Compare(IP, otherGuest.IP);
            if (result != 0) return result;
            result = string.Compare(VDIGuestID, otherGuest.VDIGuestID);
            if (result != 0) return result;
            result = string.Compare(ServiceStartTime, otherGuest.ServiceStartTime);
            if (result != 0) return result;
            result = string.Compare(SystemBootTime, otherGuest.SystemBootTime);
            if (result != 0) return result;
            result = LogLevel.CompareTo(otherGuest.LogLevel);
            if (result != 0) return result;
            // Null sessions sort first. If only this Session is null, (false).CompareTo(true)
            // gives -1; if only the other is null the result is 1; two nulls give 0; two present
            // sessions use their own CompareTo.
            result = (Session == null || otherGuest.Session == null) ? (otherGuest.Session == null).CompareTo(Session == null) : Session.CompareTo(otherGuest.Session);
            if (result != 0) return result;
            // The raw fields come last, so two guests whose derived State and Connection match but
            // whose underlying codes differ still compare as unequal.
            result = m_IsMaintenance.CompareTo(otherGuest.m_IsMaintenance);
            if (result != 0) return result;
            result = m_IsTemplate.CompareTo(otherGuest.m_IsTemplate);
            if (result != 0) return result;
            result = m_IsAgentConn.CompareTo(otherGuest.m_IsAgentConn);
            if (result != 0) return result;
            result = m_State.CompareTo(otherGuest.m_State);
            if (result != 0) return result;
            result = m_GuestDR.CompareTo(otherGuest.m_GuestDR);
            if (result != 0) return result;
            result = m_GuestConn.CompareTo(otherGuest.m_GuestConn);
            return result;
        }

        /// <summary>
        /// A typed overload that hides the inherited one and forwards to base.CompareTo unchanged.
        /// </summary>
        new public int CompareTo(VDIHostGuest other)
        {
            return base.CompareTo(other);
        }
        #region Overrida Methods for VDIHostGuest

        /// <summary>
        /// Reports table ID 0, which the code marks as having no OID, together with the NoTableDesc
        /// description below.
        /// </summary>
        internal override uint GetDBTableID()
        {
            return 0; // no OID
        }

        internal override string GetObjectTableDesc()
        {
            return NoTableDesc();
        }
        #endregion
    }
}
