/*
 * Describes the status of one host, extending server status with its IP address, power state,
 * assignment, owner, disks and location. Serialize fills the internal fields from XML, including a
 * nested session and a disk list, and the public properties derive from them. HostIP formats m_IP,
 * PowerState combines the session state with the guest OS state, User picks between the session
 * user and the stored owner, and Disks summarizes the disk types. UpdateNulls drops a session
 * whose ID is 0, after which those properties take their fallback paths.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Status
{
    public class HostSysInfo : ServerStatusInfo
    {
        [FormatTableView(5, 12)]
        public string HostIP { get { return new IPAddress(BitConverter.GetBytes(m_IP)).ToString(); } internal set { m_IP = BitConverter.ToUInt32(IPAddress.Parse(value).GetAddressBytes(), 0); } }

        [FormatTableView(6, 12)]
        public HostPowerState PowerState { get { return DekstopOSStateToPowerState(); } }

        [FormatTableView(7, 8)]
        public HostAssignmentType Assignment { get; set; }

        /// <summary>
        /// Setting User stores the name only when Assignment is User. Reading it may return the
        /// live session user instead of the stored owner.
        /// </summary>
        public string User { get { return GetOwnerName(HostAssignmentType.User); } internal set { SetOwnerName(HostAssignmentType.User, value); } }

        public string Disks { get { return GetDisksString(); } }

        public string Location { get; internal set; }

        // Properties used during SerializeXML only, not part of the object
        internal uint m_IP { get; set; }

        internal uint m_TemplateType { get; set; }

        internal string m_OwnerName { get; set; }

        /// <summary>
        /// Template type 0 marks a desktop and any other value a template, so exactly one of these
        /// two flags is true.
        /// </summary>
        internal bool m_IsDesktop { get { return m_TemplateType == 0; } }

        internal bool m_IsTemplate { get { return m_TemplateType != 0; } }

        internal RDPSession m_Session { get; set; }

        internal VDIHostOSState m_DesktopOSState { get; set; }

        internal List<HostDisk> m_HostDisks { get; set; }

        /// <summary>
        /// The given session is filled in place by Serialize when the XML holds a Session node.
        /// </summary>
        public HostSysInfo(RDPSession session) : base()
        {
            m_Session = session;
            m_HostDisks = new List<HostDisk>();
        }

        // Main is a list object, but in PSv2 we won't be able to recognize any column (in ps_list.xml) that was not given in the class constructor, so we need to pass a session here
        public HostSysInfo() : base()
        {
            // An empty session gives the owner and power-state lookups an object to query until
            // UpdateNulls removes it.
            m_Session = new RDPSession();
            m_HostDisks = new List<HostDisk>();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The host's own fields are always read, with true forced as the load flag. bLoad is
            // passed on only to the base, the agent info, the nested session and the disk list.
            base.Serialize(bLoad, ref parentNode);

            m_AgentState = RASSerialize.Property(m_AgentState, true, ref parentNode, "VDIGuestDR");
            Server = RASSerialize.Property(Server, true, ref parentNode, "FQDN");
            Assignment = RASSerialize.Property(Assignment, true, ref parentNode, "PersType", false);
            SerializeAgentInfo(bLoad, ref parentNode);
            m_IP = RASSerialize.Property(m_IP, true, ref parentNode, "VMIP");
            m_TemplateType = RASSerialize.Property(m_TemplateType, true, ref parentNode, "TemplType");
            m_OwnerName = RASSerialize.Property(m_OwnerName, true, ref parentNode, "PersUser", false);
            m_DesktopOSState = RASSerialize.Property(m_DesktopOSState, true, ref parentNode, "VDI_GUEST_OS_STATE");
            XmlNode session = parentNode.SelectSingleNode("Session");

            if (session != null)
            {
                m_Session.Serialize(bLoad, ref session);
                // Once the session has loaded, its ServerID is set to this host's integer ID,
                // tying the two together.
                m_Session.ServerID = m_IdInt;
            }

            XmlNode disksNode = parentNode.SelectSingleNode("VDI_DISKS_INFO");
            // Disks are read only when VDI_DISKS_INFO exists; otherwise the list keeps its
            // contents and Disks may be empty.
            if (disksNode != null)
                RASSerialize.List(m_HostDisks, bLoad, ref disksNode, "item_0_S");

            Location = RASSerialize.Property(Location, true, ref parentNode, "VDI_LOCATION", false);
        }

        internal override void UpdateNulls()
        {
            // A SessionID of 0 counts as no session. With m_Session null, PowerState returns the
            // guest OS state and GetOwnerName falls back to m_OwnerName.
            if (m_Session.SessionID == 0)
                m_Session = null;

            base.UpdateNulls();
        }

        /// <summary>
        /// A non-empty session device name or user wins over the stored owner. Example: Assignment
        /// is User, the session user is empty and m_OwnerName is set. Asking for User returns
        /// m_OwnerName, while asking for Device returns an empty string, because IsDevice also
        /// needs Assignment to be Device.
        /// </summary>
        protected string GetOwnerName(HostAssignmentType getType)
        {
            // If the DeviceName is not updated, get deviceName from Session object
            if (!string.IsNullOrEmpty(m_Session?.DeviceName) && getType == HostAssignmentType.Device)
                return m_Session.DeviceName;
            else if (!string.IsNullOrEmpty(m_Session?.User) && getType == HostAssignmentType.User)
                return m_Session.User;
            else if (IsDevice(getType) || IsUser(getType))
                return m_OwnerName;
            else
                return string.Empty;
        }

        protected void SetOwnerName(HostAssignmentType setType, string value)
        {
            if (IsDevice(setType) || IsUser(setType))
                m_OwnerName = value;
        }

        /// <summary>
        /// True only when both the requested type and the host's Assignment are Device.
        /// </summary>
        private bool IsDevice(HostAssignmentType type)
        {
            return type == HostAssignmentType.Device && Assignment == HostAssignmentType.Device;
        }

        private bool IsUser(HostAssignmentType type)
        {
            return type == HostAssignmentType.User && Assignment == HostAssignmentType.User;
        }

        /// <summary>
        /// The guest OS state is cast to HostPowerState by numeric value, so the result depends on
        /// the two enums sharing values.
        /// </summary>
        private HostPowerState DekstopOSStateToPowerState()
        {
            // If we don't have a session or the reset flag is set, then we return the DesktopOSState, otherwise we return the state of the session.
            if ((m_Session == null) || (m_Session.GetSessionState(true) == SessionState.Reset))
                return (HostPowerState)m_DesktopOSState;

            // If the session on this desktop is connected, then we want to return connected.
            if ((m_Session.GetSessionState(true) == SessionState.Connected) || (m_Session.GetSessionState(true) == SessionState.Active))
                return HostPowerState.Connected;

            // If nothing else... good chance that we are in disconnect state
            return HostPowerState.Disconnected;
        }

        private string GetDisksString()
        {
            // Every disk is compared with the first. Example: types A, A, A return "A" through
            // ToString; A, B, A return the literal "Compund" at the first mismatch; no disks
            // returns an empty string.
            if (m_HostDisks == null || m_HostDisks.Count == 0)
                return string.Empty;

            var prev = m_HostDisks[0].Type;
            foreach (var disk in m_HostDisks)
            {
                if (prev != disk.Type)
                    return "Compund";
            }
            return prev.ToString();
        }
    }
}
