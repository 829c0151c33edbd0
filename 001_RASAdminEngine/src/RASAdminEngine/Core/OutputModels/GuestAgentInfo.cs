/*
 * Describes a guest agent and reads or writes its fields from a configuration XML node. Serialize
 * first handles the server type, provider ID and guest runtime ID on the given node. It then uses
 * that runtime ID to find a per-guest child node that carries the agent details. The agent IP is
 * kept as a packed uint in m_IP and is exposed as dotted text through AgentIP, which converts in
 * both directions.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASSerializeLib.Interfaces;
using System;
using System.Net;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class GuestAgentInfo : RASServerAgentInfo
    {
        public GuestAgentInfo() : base()
        {}

        [FormatTableView((uint)TableViewProperties.ClientAgentIP, 18)]
        public string AgentIP
        {
            get
            {
                byte[] buffer = System.BitConverter.GetBytes(m_IP);
                System.Net.IPAddress ip = new System.Net.IPAddress(buffer);
                return ip.ToString();
            }
            internal set
            {
                // IPAddress.Parse throws FormatException on text that is not an address.
                byte[] buffer = IPAddress.Parse(value).GetAddressBytes();
                m_IP = System.BitConverter.ToUInt32(buffer, 0);
            }
        }

        [FormatTableView((uint)TableViewProperties.GuestAgentName, 18)]
        public string Name { get; internal set; }

        public uint ProviderId { get; internal set; }

        internal uint m_IP { get; set; }
        internal uint m_GstRTId { get; set; }

        internal override string GetObjectTableDesc()
        {
            return "Guest Agent Info";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Sets the verified flag on every call, on load and on save alike.
            m_Verified = true;

            ServerType = RASSerialize.Property(ServerType, bLoad, ref parentNode, "SrvTypeInt");
            ProviderId = RASSerialize.Property(ProviderId, bLoad, ref parentNode, "ServerID");
            m_GstRTId = RASSerialize.Property(m_GstRTId, bLoad, ref parentNode, "VDIGuestRuntimeID");

            // The runtime ID must be serialized first because it names the child: ID 5 selects
            // "Guest5". When no such child exists, none of the agent details below are touched.
            XmlNode guestNode = parentNode.SelectSingleNode("Guest" + m_GstRTId.ToString());

            if (guestNode != null)
            {
                Name = RASSerialize.Property(Name, bLoad, ref guestNode, "Name");
                m_IP = RASSerialize.Property(m_IP, bLoad, ref guestNode, "AgentIP", false);
                AgentVer = RASSerialize.Property(AgentVer, bLoad, ref guestNode, "AgentVer");
                Server = RASSerialize.Property(Server, bLoad, ref guestNode, "FQDN", false);
                m_IdStr = RASSerialize.Property(m_IdStr, bLoad, ref guestNode, "ID", false);
                ServerOS = RASSerialize.Property(ServerOS, bLoad, ref guestNode, "OSName", false);
                ServiceStartTime = RASSerialize.Property(ServiceStartTime, bLoad, ref guestNode, "StartTime", false);
                SystemBootTime = RASSerialize.Property(SystemBootTime, bLoad, ref guestNode, "BootTime", false);
                UnhandledExceptions = RASSerialize.Property(UnhandledExceptions, bLoad, ref guestNode, "CrashCount", false);
                LogLevel = RASSerialize.Property(LogLevel, bLoad, ref guestNode, "LogLevel");
                AgentState = RASSerialize.Property(AgentState, bLoad, ref guestNode, "VDIGuestDR", false);
            }
        }
    }
}
