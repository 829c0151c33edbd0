/*
 * Connection broker diagnostic model that adds state, a takeover flag, an IP and the primary
 * server to the base fields. The IP is kept as a uint in m_IP, which Serialize reads and writes as
 * "IPInUse"; the IP property converts that number to and from dotted text.
 */
using System;
using System.Net;
using System.Xml;
using RASAdminEngine.Core.Services;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels.AgentDiagnostic
{
    public class BrokerAgentDiagnostic : AgentDiagnostic
    {
        [FormatTableView(columnNum: 5, width: 16)]
        public BrokerDiagnosticState State
        {
            get;
            internal set;
        }

        [FormatTableView(columnNum: 6, width: 5)]
        public bool CanTakeover
        {
            get;
            internal set;
        }

        [FormatTableView(columnNum: 4, width: 18)]
        public string IP
        {
            internal set
            {
                this.m_IP = BitConverter.ToUInt32(IPAddress.Parse(value).GetAddressBytes(), 0);
            }
            get
            {
                return this.m_IP == 0 ? "" : new IPAddress(BitConverter.GetBytes(this.m_IP)).ToString();
            }
        }
        [FormatTableView(columnNum: 7, width: 12)]
        public string PrimaryServer
        {
            get;
            internal set;
        }

        internal uint m_IP
        {
            get;
            set;
        }

        internal override string GetObjectTableDesc()
        {
            return "Connection Broker Agent Diagnostic";
        }

        #region constructors
        public BrokerAgentDiagnostic() : base(RASAgentDiagnosticType.Broker) { }
        #endregion

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            this.State = RASSerialize.Property(this.State, bLoad, ref parentNode, "State", true);
            this.CanTakeover = RASSerialize.Property(this.CanTakeover, bLoad, ref parentNode, "CanTakeover", true);
            this.m_IP = RASSerialize.Property(this.m_IP, bLoad, ref parentNode, "IPInUse", true);
            // PrimaryServer is stored under the XML name "MasterServer".
            this.PrimaryServer = RASSerialize.Property(this.PrimaryServer, bLoad, ref parentNode, "MasterServer", true);
        }
    }
}
